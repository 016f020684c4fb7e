/*
 * JSON shape of a translation reply: a list of results, each holding the translated text in dst.
 */
using System.Collections.Generic;

namespace braderex.ECG
{
    /// <summary>
    /// 翻译服务的返回结果
    /// </summary>
    public class Translation
    {
        public List<TransResult> trans_result { get; set; }
    }

    public class TransResult
    {
        public string dst { get; set; }
    }
}
