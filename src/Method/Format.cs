/*
 * Splits a separator-joined string into integers.
 */
using System;

namespace braderex.Method
{
    public class Format
    {
        /// <summary>
        /// 把以分隔符连接的整数串转换为数组，空项跳过
        /// </summary>
        public int[] ConvertStringToIntArray(string s, char separator)
        {
            // For "1, 2,,3" and ',' this gives {1, 2, 3}; a non-numeric item throws
            // FormatException.
            return Array.ConvertAll(s.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries), v => int.Parse(v.Trim()));
        }
    }
}
