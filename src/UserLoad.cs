/*
 * Startup support for the desktop client. UserLoad prepares folders, the ECG settings file, the
 * system date format and the archiver check, and reports machine details to the server. User holds
 * process-wide static settings and paths that other classes read and write. User's directory
 * fields are built once from the current directory when the type initialises, and its static
 * constructor also samples the screen size and OS name used by SysInfo_Upload. CheckDir needs to
 * run before EcgSet writes its file into the cache folder.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using braderex.Models;
using braderex.v1;
using braderex.SystemDAL;
using Newtonsoft.Json;
using braderex.Model;
using braderex.Method;
using braderex.LogDAL;
using Microsoft.VisualBasic.Devices;
namespace braderex
{
    public class UserLoad
    {
        public const Int32 LOCALE_SLONGDATE = 0x20;

        public const Int32 LOCALE_SSHORTDATE = 0x1f;

        public const Int32 LOCALE_STIME = 0x1e;
        [DllImport("kernel32.dll")]
        public static extern int GetSystemDefaultLCID();
        /// <summary>
        /// Bound to the ANSI entry point, so the format strings are marshalled as ANSI text.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "SetLocaleInfoA")]
        public static extern int SetLocaleInfo(int Locale, int LCType, string lpLCData);
        void CheckRar()
        {
            // An empty path from ExistsWinRar means no App Paths registration was found.
            if (string.IsNullOrEmpty(ExistsWinRar()))
            {
                MessageBox.Show("未安装rar压缩软件,您点击确定后，将自动下载软件，请您点击“安装”");
                // The installer that matches the OS bitness is downloaded into Dir_Soft and
                // launched; Process.Start does not wait, so this method returns while installation
                // may still be running.
                if (Method.GetSystemInfo.SystemBit().Contains("x64"))
                {
                    new HttpRequest().HttpDownload(User.Api1 + "/winrar-x64.exe", User.Dir_Soft + @"winrar-x64.exe");
                    System.Diagnostics.Process.Start(User.Dir_Soft + @"winrar-x64.exe");
                }
                else
                {
                    new HttpRequest().HttpDownload(User.Api1 + "/winrar-x86.exe", User.Dir_Soft + @"winrar-x86.exe");
                    System.Diagnostics.Process.Start(User.Dir_Soft + @"winrar-x86.exe");
                }
                
            }
            else
                InsertLog.Insert_Hospital("", "系统", "已经安装Rar");
        }

        string ExistsWinRar()
        {
            string path = string.Empty;
            try
            {
                string keyPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\WinRAR.exe";
                // The lookup reads HKEY_LOCAL_MACHINE only, so a registration made per user is not
                // seen.
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(keyPath);
                if (key != null)
                {
                    // The unnamed default value of an App Paths key holds the executable's path.
                    path = key.GetValue("").ToString();
                }
                key.Close();
            }
            catch
            { }
            return path;
        }


        /// <summary>
        /// 改变时间显示格式
        /// </summary>
        public static void SetTimeFormat()
        {
            int locale = GetSystemDefaultLCID();
            // Short and long dates are both forced to year-month-day with dashes, and "tt
            // HH:mm:ss" puts the AM/PM marker before a 24-hour time.
            SetLocaleInfo(locale, UserLoad.LOCALE_SSHORTDATE, "yyyy-MM-dd");
            SetLocaleInfo(locale, UserLoad.LOCALE_SLONGDATE, "yyyy-MM-dd");
            SetLocaleInfo(locale, LOCALE_STIME, "tt HH:mm:ss");
        }

        //创建文件夹,缓存文件主要是心电相关的
        public static void CheckDir()
        {
            // File.Exists returns false for a directory path, so CreateDirectory runs on every
            // call; it leaves an existing folder as it is.
            if (!File.Exists(User.Dir_Temp))
                Directory.CreateDirectory(User.Dir_Temp);

            if (!File.Exists(User.Dir_Ecg))
                Directory.CreateDirectory(User.Dir_Ecg);

            if (!File.Exists(User.Dir_Abp))
                Directory.CreateDirectory(User.Dir_Abp);

            if (!File.Exists(User.Dir_Log))
                Directory.CreateDirectory(User.Dir_Log);

            if (!File.Exists(User.Dir_Cache))
                Directory.CreateDirectory(User.Dir_Cache);
            if (!File.Exists(User.Dir_Document))
                Directory.CreateDirectory(User.Dir_Document);
            if (!File.Exists(User.Dir_Video))
                Directory.CreateDirectory(User.Dir_Video);
            if (!File.Exists(User.Dir_SignedName))
                Directory.CreateDirectory(User.Dir_SignedName);

            if (!File.Exists(User.Dir_Update))
                Directory.CreateDirectory(User.Dir_Update);
            if (!File.Exists(User.Dir_Soft))
                Directory.CreateDirectory(User.Dir_Soft);
        }

        //心电图设置
        public void EcgSet()
        {
            if (File.Exists(User.Dir_Cache + "\\ecg"))
            {
                //检查是否压缩数据
                string json = File.ReadAllText(User.Dir_Cache + "\\ecg");
                // The file holds EcgSet as JSON, and IsZip is stored as an int, so any non-zero
                // value turns compression on.
                EcgSet e = JsonConvert.DeserializeObject<EcgSet>(json);
                User.IsZip = e.IsZip != 0;
                User.Speed = e.Speed;
                // The archiver check runs only when compression is switched on.
                if (User.IsZip)
                    CheckRar();
            }
            else
            {
                // On first run the defaults (no compression, speed 256) are written to the file
                // and then mirrored into User.
                EcgSet e = new EcgSet();
                e.IsZip = 0;
                e.Speed = 256;

                StreamWriter sw = File.CreateText(User.Dir_Cache + "\\ecg");

                sw.WriteLine(JsonConvert.SerializeObject(e));
                sw.Close();
                User.IsZip = false;
                User.Speed = e.Speed;
            }
        }

        //上传系统信息
        public void Upload_SystemInfo()
        {
            try
            {
                // Every exception, including network and drive errors, is swallowed so the caller
                // carries on.
                SysInfo_Upload();
            }
            catch
            {
                ;
            }
        }

        //系统信息上传
        public void SysInfo_Upload()
        {
            braderex.Models.SysInfo Info = new braderex.Models.SysInfo();
            Info.Resolution = User.ScreenWidth.ToString() + "*" + User.ScreenHeight.ToString();
            long systemFreeSpace;
            DriveInfo cDrive = new DriveInfo(Environment.OSVersion.Platform == PlatformID.Unix ? "/" : "C");//系统盘，Mono下为根目录
            systemFreeSpace = cDrive.AvailableFreeSpace;
            long programFreeSpace;//程序启动盘
            // The program drive is the first character of rootdir's root, so D:\app gives D.
            char driveLetter = Path.GetPathRoot(User.rootdir)[0];
            DriveInfo pDrive = new DriveInfo(driveLetter.ToString());
            programFreeSpace = pDrive.AvailableFreeSpace;

            // Free space is sent in whole megabytes as system@program: 52428800000 bytes and
            // 1073741824 bytes give "50000@1024".
            Info.HardDiskSpace = string.Format("{0}@{1}", systemFreeSpace / 1024 / 1024, programFreeSpace / 1024 / 1024);
            Info.OSName = User.OSName;
            Info.FilePath = User.rootdir;
            Info.HolterDirver = "0";
            // The server's reply is ignored, and the log entry below is written regardless of it.
            RequestDAL.GetResult("system", "100", JsonConvert.SerializeObject(Info));
            InsertLog.Insert_Hospital("", "系统", "报告系统信息:" + JsonConvert.SerializeObject(Info));
        }

        public void HolterDirver(string text)
        {
            InsertLog.Insert_Hospital("", "系统", "报告驱动类型:" + text);
            RequestDAL.GetResult("system", "105", text);
        }
    }

    /// <summary>
    /// Process-wide state: every member is static, so an instance made with the public constructor
    /// carries no data of its own.
    /// </summary>
    public class User
    {
        //打开文件 实时保存的时候需要 默认未压缩保存
        public static bool IsZip = false;

        #region 日志上传专用
        public static string Loga = "http://log-a.api.example/v1/";
        public static string Logb = "http://log-b.api.example/v1/";
        #endregion



        public static string RegName { get; set; }

        public static string Code { get; set; }

        public static string Ver { get; set; }

        public static string Info { get; set; }

        public static string HospitalID { get; set; }

        ///<summary>
        ///1成人 2小儿
        ///</summary>
        public static string Kind { get; set; }

        /// <summary>
        /// 判断主机类型  1主机 2分机
        /// </summary>
        public static string IsMain { get; set; }

        #region 目录文件
        /// <summary>
        /// 程序当前目录
        /// </summary>
        public static string rootdir = Environment.CurrentDirectory;

        /// <summary>
        /// 心电图目录
        /// </summary>
        public static string Dir_Ecg = rootdir + @"\ecg\";

        /// <summary>
        /// 血压目录
        /// </summary>
        public static string Dir_Abp = rootdir + @"\abp\";

        /// <summary>
        /// 配置文件目录
        /// </summary>
        public static string Dir_Cache = rootdir + @"\cache\";

        /// <summary>
        /// 日志目录
        /// </summary>
        public static string Dir_Log = rootdir + @"\log\";

        /// <summary>
        /// 文档目录
        /// </summary>
        public static string Dir_Document = rootdir + @"\document\";

        /// <summary>
        /// 视频目录
        /// </summary>
        public static string Dir_Video = rootdir + @"\video\";
        /// <summary>
        /// 电子审名
        /// </summary>
        public static string Dir_SignedName = rootdir + @"\signedname\";

        /// <summary>
        /// 升级目录
        /// </summary>
        public static string Dir_Update = rootdir + @"\update\";


        /// <summary>
        /// 组件
        /// </summary>
        public static string Dir_Soft = rootdir + @"\soft\";

        //临时目录
        public static string Dir_Temp = rootdir + @"\temp\";
        #endregion

        /// <summary>
        /// 是否在线支付
        /// </summary>
        public static bool OnlinePay { get; set; }

        /// <summary>
        /// Set once by the static constructor from the primary screen's working area, which
        /// excludes the taskbar.
        /// </summary>
        public static int ScreenWidth;
        public static int ScreenHeight;

        /// <summary>
        /// Api1 is the active base URL; RequestDAL replaces it with Api2 when a request returns
        /// nothing, and it stays switched from then on.
        /// </summary>
        public static string Api1 { get; set; }

        public static string Api2 { get; set; }

        public static string IsEcg { get; set; }

        public static string EcgFileUploadUrl { get; set; }

        public static string WeChatUrl { get; set; }

        public static string PayUrl { get; set; }

        public static string WeChatMPUrl { get; set; }

        public static string EcgQRUrl { get; set; }
        /// <summary>
        /// 授权日期
        /// </summary>
        public static string CreateDate { get; set; }

        public static string OSName;

        public static string JtxdPrice { get; set; }

        #region 劳务相关
        public static string DtxdPrice { get; set; }
        /// <summary>
        /// 省
        /// </summary>
        public static string Sheng { get; set; }
        /// <summary>
        /// 市
        /// </summary>
        public static string Shi { get; set; }
        /// <summary>
        /// 县
        /// </summary>
        public static string Xian { get; set; }


        #endregion

        /// <summary>
        /// Loaded from the ecg settings file by EcgSet, and 256 on first run.
        /// </summary>
        public static int Speed { get; set; }

        /// <summary>
        /// 客服电话
        /// </summary>
        public static string Tel { get; set; }

        public User()
        {
            
        }

        /// <summary>
        /// Runs before the first use of any User member, so reading any path or setting also
        /// queries the screen and the OS name.
        /// </summary>
        static User()
        {
            Rectangle rec = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
            ScreenWidth = rec.Width;
            ScreenHeight = rec.Height;
            OSName = new ComputerInfo().OSFullName;
        }

    }
}
