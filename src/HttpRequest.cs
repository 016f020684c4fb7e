/*
 * Small HTTP helpers. Get and Get1 return the body decoded as UTF-8 and throw on failure.
 * HttpDownload saves a URL to a file and reports success as a bool instead of throwing.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace braderex
{
    /// <summary>
    /// Http请求
    /// </summary>
    public class HttpRequest
    {
        /// <summary>
        /// Get请求，返回内容
        /// </summary>
        public string Get(string url)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "GET";
            // Ten-second timeout in milliseconds; InsertLog can wait this long for each log
            // endpoint.
            req.Timeout = 10000;
            using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
            using (StreamReader reader = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Get请求的备用方式
        /// </summary>
        public string Get1(string url)
        {
            // WebClient is used with no timeout of its own set.
            using (WebClient wc = new WebClient())
            {
                wc.Encoding = Encoding.UTF8;
                return wc.DownloadString(url);
            }
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        public bool HttpDownload(string url, string path)
        {
            try
            {
                // Creates a missing parent folder first. A path without a folder part is left
                // relative to the current directory.
                string dir = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                    Directory.CreateDirectory(dir);
                using (WebClient wc = new WebClient())
                {
                    wc.DownloadFile(url, path);
                }
                return true;
            }
            catch
            {
                // Any failure, including the folder creation, just returns false.
                return false;
            }
        }
    }
}
