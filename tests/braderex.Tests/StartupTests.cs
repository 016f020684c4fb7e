/*
 * These tests check startup services against the test environment: the ECG settings cache,
 * RequestDAL.GetResult falling over from Api1 to Api2, intact JSON payloads, the registration code
 * tied to the disk id, the service phone line, the day log and the desktop shortcut. Each test
 * starts from Env.Reset.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using braderex.LogDAL;
using braderex.Models;
using braderex.SystemDAL;
using braderex.v1;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace braderex.Tests
{
    public class StartupTests
    {
        public StartupTests()
        {
            Env.Reset();
        }

        [Fact]
        public void CheckDirAndEcgSetWriteThenReadTheSettings()
        {
            Assert.True(Directory.Exists(User.Dir_Ecg) && Directory.Exists(User.Dir_Log) && Directory.Exists(User.Dir_Temp));
            File.Delete(User.Dir_Cache + "\\ecg");
            // With no cache file, EcgSet writes defaults (IsZip 0, Speed 256). With a file present
            // it loads the file into User.Speed and User.IsZip.
            new UserLoad().EcgSet();
            JObject e = JObject.Parse(File.ReadAllText(User.Dir_Cache + "\\ecg"));
            Assert.Equal(0, (int)e["IsZip"]);
            Assert.Equal(256, (int)e["Speed"]);

            File.WriteAllText(User.Dir_Cache + "\\ecg", "{\"IsZip\":0,\"Speed\":500}");
            new UserLoad().EcgSet();
            Assert.Equal(500, User.Speed);
            Assert.False(User.IsZip);
        }

        [Fact]
        public void GetResultMovesToApi2WhenApi1AnswersEmptyAnd101WhenNothingAnswers()
        {
            int port = Env.FreePort();
            // A local listener answers one request with an empty body. GetResult then tries Api2,
            // succeeds, and keeps that working address as Api1.
            HttpListener empty = new HttpListener();
            empty.Prefixes.Add("http://127.0.0.1:" + port + "/");
            empty.Start();
            new Thread(() => { var c = empty.GetContext(); c.Response.ContentLength64 = 0; c.Response.Close(); }).Start();
            WebRequest.DefaultWebProxy = null;
            try
            {
                User.Api1 = "http://127.0.0.1:" + port + "/";
                Result r = RequestDAL.GetResult("system", "4", "0");
                Assert.Equal(0, r.code);
                Assert.Equal(Env.Api, User.Api1);

                // Both addresses point at a free port with nothing listening, so GetResult returns
                // code 101 with an empty table instead of throwing.
                User.Api1 = User.Api2 = "http://127.0.0.1:" + Env.FreePort() + "/";
                r = RequestDAL.GetResult("system", "4", "0");
                Assert.Equal(101, r.code);
                Assert.Equal(0, r.table.Rows.Count);
            }
            finally
            {
                empty.Stop();
                WebRequest.DefaultWebProxy = new WebProxy(Env.Api);
            }
        }

        [Fact]
        public void GetResultSendsTheWholeJsonWhateverItsText()
        {
            // The characters &, + and # would be cut or changed if the JSON were sent unencoded.
            // The last entry in the server's log must hold the name exactly.
            Assert.Equal(0, RequestDAL.GetResult("system", "100", JsonConvert.SerializeObject(new { Name = "A&B +C #1" })).code);
            JArray sent = JArray.Parse(Env.ServerFile("sysinfo.json"));
            Assert.Equal("A&B +C #1", (string)sent[sent.Count - 1]["info"]["Name"]);
        }

        [Fact]
        public void RegCodeIsStableAndFollowsTheDisk()
        {
            // Without the cache file, RegCode creates one, and a second call gives the same code.
            File.Delete(User.Dir_Cache + "fenmenia");
            string code = new SystemDAl().RegCode();
            Assert.Equal(code, new SystemDAl().RegCode());

            // A file written on another disk is replaced by this machine's.
            File.WriteAllText(User.Dir_Cache + "fenmenia", Method.Encryption.DesEncrypt("OTHERDISK@mac@U1@20200101000000000", "CHANGEME"));
            string other = new SystemDAl().RegCode();
            Assert.NotEqual(Method.Encryption.DesEncrypt("OTHERDISK20200101000000000", "CHANGEME"), other);
            // The rewritten file, once decrypted, starts with this machine's disk id followed by
            // '@'.
            Assert.StartsWith(Method.GetSystemInfo.GetHardDiskID() + "@", Method.Encryption.DesDecry(File.ReadAllText(User.Dir_Cache + "fenmenia"), "CHANGEME"));

            string cache = User.Dir_Cache;
            // Points the cache at a folder that does not exist, so writing fails. RegCode then
            // returns a fixed error message instead of throwing.
            User.Dir_Cache = Path.Combine(Env.Data, "missing", "folder") + "/";
            try
            {
                Assert.Equal("获取机器码失败，请用管理员权限运行该程序。", new SystemDAl().RegCode());
            }
            finally
            {
                User.Dir_Cache = cache;
            }
        }

        [Fact]
        public void ShowTelJoinsTheServerRowsAndInsertLogWritesTheDayFile()
        {
            // Show_Tel joins the server's rows after a fixed prefix, each followed by four spaces.
            new ShowBind().Show_Tel();
            Assert.Equal("客服电话： 400-000-0000    010-0000-0000    ", User.Tel);

            // Insert_Hospital writes one tab-separated line to the day's log file and also sends
            // it to the server.
            InsertLog.Insert_Hospital("张三", "测试", "日志内容");
            string day = File.ReadAllText(User.Dir_Log + DateTime.Now.ToString("yyyy-MM-dd") + ".log");
            Assert.Contains("张三\t测试\t日志内容", day);
            Assert.Contains("日志内容", Env.ServerFile("log.json"));
        }

        [Fact]
        public void ShortCutIsCreatedOnceAndNotAgain()
        {
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            Directory.CreateDirectory(desktop);
            string app = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
            string lnk = Path.Combine(desktop, Path.GetFileName(app) + ".lnk");
            File.Delete(lnk);

            new ShortCut().ShortCut_Create();
            Assert.Contains("TargetPath=" + app, File.ReadAllText(lnk));
            // The appended marker surviving the second call shows that an existing shortcut is
            // left alone.
            File.AppendAllText(lnk, "Marker=1\n");
            new ShortCut().ShortCut_Create();
            Assert.Contains("Marker=1", File.ReadAllText(lnk));
        }
    }
}
