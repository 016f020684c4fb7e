/*
 * Prepares and launches a self-update: it builds a list of file names, saves it as JSON in the
 * cache folder, then downloads a separate updater executable. If the download succeeds, it starts
 * that updater and exits the current process. The list must be written before the updater is
 * launched, because the process ends straight after.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using braderex.Method;

namespace braderex.SystemDAL
{
    public class Upgrade
    {
        /// <summary>
        /// 启动升级程序
        /// </summary>
        public static void StartUpgrade()
        {
            // The list starts with User.Ver, then each bundled file that is missing from
            // User.rootdir, and ends with the two executables, which are added every time.
            List<string> upgrade_files = new List<string>();
            upgrade_files.Add(User.Ver);
            // Each check only tests whether the file exists, so a file already present is not
            // queued even if it differs.
            if (!File.Exists(User.rootdir + "\\BreakpointTransmission.Client.dll")) { upgrade_files.Add("BreakpointTransmission.Client.dll"); }
            if (!File.Exists(User.rootdir + "\\ICSharpCode.SharpZipLib.dll")) { upgrade_files.Add("ICSharpCode.SharpZipLib.dll"); }
            if (!File.Exists(User.rootdir + "\\Newtonsoft.Json.dll")) { upgrade_files.Add("Newtonsoft.Json.dll"); }
            if (!File.Exists(User.rootdir + "\\ThoughtWorks.QRCode.dll")) { upgrade_files.Add("ThoughtWorks.QRCode.dll"); }
            if (!File.Exists(User.rootdir + "\\XDTDLL.dll")) { upgrade_files.Add("XDTDLL.dll"); }
            if (!File.Exists(User.rootdir + "\\fenmenia.ttf")) { upgrade_files.Add("fenmenia.ttf"); }
            if (!File.Exists(User.rootdir + "\\FenmeniaSet.dll")) { upgrade_files.Add("FenmeniaSet.dll"); }
            if (!File.Exists(User.rootdir + "\\hidlib.dll")) { upgrade_files.Add("hidlib.dll"); }
            if (!File.Exists(User.rootdir + "\\Interop.IWshRuntimeLibrary.dll")) { upgrade_files.Add("Interop.IWshRuntimeLibrary.dll"); }
            if (!File.Exists(User.rootdir + "\\NPOI.dll")) { upgrade_files.Add("NPOI.dll"); }
            if (!File.Exists(User.rootdir + "\\NPOI.OOXML.dll")) { upgrade_files.Add("NPOI.OOXML.dll"); }
            if (!File.Exists(User.rootdir + "\\NPOI.OpenXml4Net.dll")) { upgrade_files.Add("NPOI.OpenXml4Net.dll"); }
            if (!File.Exists(User.rootdir + "\\NPOI.OpenXmlFormats.dll")) { upgrade_files.Add("NPOI.OpenXmlFormats.dll"); }
            if (!File.Exists(User.rootdir + "\\PdfSharp.Charting.dll")) { upgrade_files.Add("PdfSharp.Charting.dll"); }
            if (!File.Exists(User.rootdir + "\\PdfSharp.dll")) { upgrade_files.Add("PdfSharp.dll"); }
            if (!File.Exists(User.rootdir + "\\pdfium.dll")) { upgrade_files.Add("pdfium.dll"); }
            if (!File.Exists(User.rootdir + "\\PdfiumViewer.dll")) { upgrade_files.Add("PdfiumViewer.dll"); }
            if (!File.Exists(User.rootdir + "\\st.ttf")) { upgrade_files.Add("st.ttf"); }
            upgrade_files.Add("braderex.exe");
            upgrade_files.Add("teltaza.exe");
            // The file name is appended to Dir_Cache with no separator, so Dir_Cache must already
            // end in one.
            File.WriteAllText(User.Dir_Cache + "upgrade", JsonConvert.SerializeObject(upgrade_files));
            MessageBox.Show("发现新版本，即将开始升级。");
            // Removing any earlier copy means the launched updater is the one just downloaded.
            if (File.Exists(User.rootdir + "\\upgrade.exe"))
            { File.Delete(User.rootdir + "\\upgrade.exe"); }
            HttpRequest hr = new HttpRequest();
            // If HttpDownload returns false, the method simply returns and the application keeps
            // running with the list file already written.
            if (hr.HttpDownload("https://api.vendor.example/yiyuan/upgrade.exe", User.rootdir + "\\upgrade.exe"))
            {
                System.Diagnostics.Process.Start(User.rootdir + "\\upgrade.exe");
                Environment.Exit(0);
            }
        }
    }
}
