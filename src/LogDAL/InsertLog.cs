/*
 * Writes each log line to a per-day file under the log directory, then sends the same entry as a
 * GET query to the first log endpoint that answers. File and network errors are swallowed so
 * logging does not break the caller's flow.
 */
using System;
using System.IO;

namespace braderex.LogDAL
{
    /// <summary>
    /// 日志：写入当天的日志文件，并上传日志服务
    /// </summary>
    public class InsertLog
    {
        /// <summary>
        /// Serializes appends from threads in this process so lines do not interleave.
        /// </summary>
        static readonly object locker = new object();

        public static void Insert_Hospital(string name, string module, string message)
        {
            DateTime now = DateTime.Now;
            try
            {
                lock (locker)
                {
                    if (!Directory.Exists(User.Dir_Log))
                        Directory.CreateDirectory(User.Dir_Log);
                    // One file per day, named yyyy-MM-dd.log. Its fields are tab-separated: time,
                    // name, module and message.
                    File.AppendAllText(User.Dir_Log + now.ToString("yyyy-MM-dd") + ".log",
                        string.Format("{0:yyyy-MM-dd HH:mm:ss}\t{1}\t{2}\t{3}{4}", now, name, module, message, Environment.NewLine));
                }
            }
            catch
            {
                ;
            }
            // Null fields go out as empty strings, and the timestamp is the same one used in the
            // file line.
            string query = "?code=" + Uri.EscapeDataString(User.Code ?? "") + "&hospitalid=" + Uri.EscapeDataString(User.HospitalID ?? "")
                + "&time=" + Uri.EscapeDataString(now.ToString("yyyy-MM-dd HH:mm:ss")) + "&name=" + Uri.EscapeDataString(name ?? "")
                + "&module=" + Uri.EscapeDataString(module ?? "") + "&msg=" + Uri.EscapeDataString(message ?? "");
            // Loga is tried first, and Logb only if that request throws. The return after the
            // first success stops the loop.
            foreach (string api in new[] { User.Loga, User.Logb })
            {
                try
                {
                    new HttpRequest().Get(api + query);
                    return;
                }
                catch
                {
                    ;
                }
            }
        }
    }
}
