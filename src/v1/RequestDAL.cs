/*
 * Wraps the server's .ashx endpoints. GetResult sends a GET carrying the session code, a kind
 * selector and URL-escaped JSON, then deserialises the reply into Result. On an empty reply it
 * switches User.Api1 to User.Api2 for this call and every later one. If the first attempt throws,
 * the same sequence is repeated with HttpRequest.Get1, and only when that also throws does it
 * return a code 101 Result with an empty table. PostResult posts raw JSON to the same base URL and
 * maps any failure to code 2.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using braderex.Models;
using Newtonsoft.Json;
using braderex.Method;
using braderex;
using braderex.LogDAL;

namespace braderex.v1
{
    public class RequestDAL
    {
        /// <summary>
        /// 返回 返回 Table 的 Get方式
        /// </summary>
        /// <param name="PageName">页面名称 不含 .ashx</param>
        /// <param name="Kind">kind</param>
        /// <param name="Json">json字符串</param>
        /// <returns></returns>
        public static Result GetResult(string PageName, string Kind, string Json)
        {
            Result r;
            // The JSON is escaped once, before both attempts, so the retry sends the same encoded
            // text: {"a":1} becomes %7B%22a%22%3A1%7D.
            Json = Uri.EscapeDataString(Json);
            try
            {
                // The URL is base + page + ".ashx" + query; page "system" with kind "4" and JSON
                // "0" ends in system.ashx?code=...&kind=4&json=0.
                string webContent = new HttpRequest().Get(User.Api1 + PageName + ".ashx" + "?code=" + User.Code + "&kind=" + Kind + "&json=" + Json);
                if (string.IsNullOrEmpty(webContent))
                {
                    InsertLog.Insert_Hospital("","系统", "从北京切换到上海");
                    // The switch lasts for the rest of the process, because Api1 is shared static
                    // state.
                    User.Api1 = User.Api2;
                    r = JsonConvert.DeserializeObject<Result>(new HttpRequest().Get(User.Api1 + PageName + ".ashx" + "?code=" + User.Code + "&kind=" + Kind + "&json=" + Json));
                }
                else
                    r = JsonConvert.DeserializeObject<Result>(webContent);
            }
            catch
            {
                try
                {
                    string webContent = new HttpRequest().Get1(User.Api1 + PageName + ".ashx" + "?code=" + User.Code + "&kind=" + Kind + "&json=" + Json);
                    if (string.IsNullOrEmpty(webContent))
                    {
                        InsertLog.Insert_Hospital("","系统", "从北京切换到上海");
                        User.Api1 = User.Api2;
                        r = JsonConvert.DeserializeObject<Result>(new HttpRequest().Get1(User.Api1 + PageName + ".ashx" + "?code=" + User.Code + "&kind=" + Kind + "&json=" + Json));
                    }
                    else
                        r = JsonConvert.DeserializeObject<Result>(webContent);
                }
                catch
                {
                    // Reached only when both the Get and Get1 paths throw; the empty table lets
                    // callers iterate rows without a null check.
                    r = new Result();
                    r.code = 101;
                    r.msg = "本机网络错误,请检查网络无误后，请尝试重新打开";
                    r.table = new System.Data.DataTable();
                }

            }
            return r;

        }
        /// <summary>
        /// 发送Post请求
        /// </summary>
        /// <param name="url">请求地址</param>
        /// <param name="content">参数</param>
        /// <returns></returns>
        static string Post(string url, string content)
        {
            string result = "";
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "POST";
            // The body is sent as UTF-8 JSON with a 5-second timeout, and ContentLength counts
            // bytes, not characters, so one Chinese character counts as 3.
            req.ContentType = "application/json";
            #region 添加Post 参数
            byte[] data = Encoding.UTF8.GetBytes(content);
            req.ContentLength = data.Length;
            req.Timeout = 5000;
            using (Stream reqStream = req.GetRequestStream())
            {
                reqStream.Write(data, 0, data.Length);
                reqStream.Close();
            }
            #endregion
            HttpWebResponse resp = (HttpWebResponse)req.GetResponse();
            Stream stream = resp.GetResponseStream();
            //获取响应内容
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
            {
                result = reader.ReadToEnd();
            }
            return result;
        }
        /// <summary>
        /// 返回 Result 的 Post方式
        /// </summary>
        /// <param name="PageName"></param>
        /// <param name="Content"></param>
        /// <returns></returns>
        public static Result PostResult(string PageName, string Content)
        {
            // Created up front so the catch block can fill it; a successful response replaces it
            // entirely.
            Result r = new Result();
            #region
            try
            {
                string webContent = Post(User.Api1 + PageName + ".ashx", Content);
                r = JsonConvert.DeserializeObject<Result>(webContent);
            }
            catch (Exception ex)
            {
                // Code 2 marks a failed post, with the exception text as msg.
                r.code = 2;
                r.msg = ex.Message;
                r.table = new System.Data.DataTable();
            }
            #endregion
            return r;
        }
    }
}
