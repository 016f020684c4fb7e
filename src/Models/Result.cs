/*
 * Server reply made of a code, a message and a table; ReciveData treats code 0 as success.
 */
using System.Data;

namespace braderex.Models
{
    /// <summary>
    /// 服务器返回结果
    /// </summary>
    public class Result
    {
        public int code { get; set; }

        public string msg { get; set; }

        public DataTable table { get; set; }
    }
}
