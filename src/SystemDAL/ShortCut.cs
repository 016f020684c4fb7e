/*
 * Places a .lnk for the running executable on the desktop and in the Start menu through the
 * Windows Script Host shell COM object. ShortCut_Create resolves the executable path and each
 * target folder, then passes them to ShortCutCreate. ShortCutCreate skips a folder when any .lnk
 * already in it points at the same executable, and otherwise creates the folder if needed and
 * saves a new link. Duplicate detection and ShortCutDelete both walk the folder's .lnk files
 * through GetDirectoryFileList and resolve each target with GetAppPathViaShortCut. Outcomes go to
 * the log through InsertLog rather than back to the caller.
 */
using IWshRuntimeLibrary;
using System.Diagnostics;
using System;
using System.Collections.Generic;
using System.IO;
using File = System.IO.File;
using Directory = System.IO.Directory;
using braderex.LogDAL;
namespace braderex.SystemDAL
{
    public class ShortCut
    {
        /// <summary>
        /// 创建快捷方式
        /// </summary>
        public void ShortCut_Create()
        {
            try
            {
                string appPath = Process.GetCurrentProcess().MainModule.FileName;
                // The same variable holds the desktop folder first and is reused for the Start
                // menu folder below.
                string sysAutoStartPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                string name = Path.GetFileName(appPath);

                ShortCutCreate(name, appPath, sysAutoStartPath);
                // This log entry is written whether or not ShortCutCreate created anything,
                // because its bool result is ignored.
                InsertLog.Insert_Hospital("","系统", "创建桌面快捷方式");

                sysAutoStartPath = Environment.GetFolderPath(Environment.SpecialFolder.StartMenu);

                ShortCutCreate(name, appPath, sysAutoStartPath);
                InsertLog.Insert_Hospital("","系统", "创建开始菜单快捷方式");
            }
            catch (Exception ex)
            {
                // Only exceptions from the path lookups or the logging land here, since
                // ShortCutCreate catches its own.
                InsertLog.Insert_Hospital("","系统", "创建快捷方式失败：" + ex.Message);
            }
            
        }
        /// <summary>
        /// 创建快捷方式
        /// </summary>
        /// <param name="name">lnk名</param>
        /// <param name="appPath">程序完整路径</param>
        /// <param name="sysAutoStartPath">自动启动路径</param>
        /// <returns></returns>
        private bool ShortCutCreate(string name, string appPath, string sysAutoStartPath)
        {
            bool res = false;
            try
            {
                // ShortCutCreate returns false both when a matching link already exists and when
                // creation fails, so its result cannot tell the two cases apart.
                if (ShortCutExist(appPath, sysAutoStartPath))
                    return false;
                if (!Directory.Exists(sysAutoStartPath))
                {
                    Directory.CreateDirectory(sysAutoStartPath);
                }
                // The link is named after the executable's file name, so app.exe yields
                // app.exe.lnk.
                string lnkPath = System.IO.Path.Combine(sysAutoStartPath, string.Format("{0}.lnk", name));
                var shell = new WshShellClass();
                // CreateShortcut loads an existing .lnk at lnkPath or prepares a new one; nothing
                // is written to disk until Save.
                IWshShortcut shortcut = (IWshShortcut)shell.CreateShortcut(lnkPath);
                shortcut.TargetPath = appPath;
                shortcut.WorkingDirectory = Path.GetDirectoryName(appPath);
                shortcut.WindowStyle = 1;
                shortcut.Save();
                res = true;
            }
            catch (Exception)
            {
                res = false;
            }
            return res;
        }

        /// <summary>
        /// 判断快捷方式是否已经存在
        /// </summary>
        /// <param name="path"></param>
        /// <param name="target"></param>
        private bool ShortCutExist(string path, string target)
        {
            bool res = false;
            // Despite the parameter names, path is the executable and target is the folder being
            // searched; the scan continues after a match, and the result is true if any link
            // targets path.
            var lnkFiles = GetDirectoryFileList(target);
            foreach (string file in lnkFiles)
            {
                // A link that cannot be read resolves to null and simply fails to match.
                if (path == GetAppPathViaShortCut(file))
                {
                    res = true;
                }
            }
            return res;
        }
        private string GetAppPathViaShortCut(string shortCutPath)
        {
            string res;
            try
            {
                var shell = new WshShellClass();
                IWshShortcut shortcut = (IWshShortcut)shell.CreateShortcut(shortCutPath);
                res = shortcut.TargetPath;
            }
            catch
            {
                res = null;
            }
            return res;
        }
        private List<string> GetDirectoryFileList(string target)
        {
            List<string> fileList = new List<string>();
            fileList.Clear();
            // Only the top level of the folder is searched, for *.lnk files.
            string[] ps = Directory.GetFiles(target, "*.lnk");
            if (ps == null || ps.Length == 0)
            {
                return fileList;
            }
            for (int i = 0; i < ps.Length; i++)
            {
                fileList.Add(ps[i]);
            }
            return fileList;
        }
        private bool ShortCutDelete(string appPath, string sysAutoStartPath, out string errMsg)
        {
            bool res = false;
            errMsg = string.Empty;
            try
            {
                var lnkFiles = GetDirectoryFileList(sysAutoStartPath);
                foreach (string file in lnkFiles)
                {
                    // Every link pointing at appPath is deleted, not only the first; res is true
                    // if at least one was removed, but a later exception resets it to false.
                    if (appPath == GetAppPathViaShortCut(file))
                    {
                        File.Delete(file);
                        res = true;
                    }
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message + ex.StackTrace;
                res = false;
            }
            return res;
        }
    }
}
