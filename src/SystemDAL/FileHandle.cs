/*
 * Static helpers for text files in folders under the program directory, plus a lookup of the
 * user's Startup folder. FileWrite creates the subfolder of User.rootdir when it is absent,
 * overwrites the named file with the text, and reports whether the file exists afterwards.
 * ReadFile reads a file from the same folder-and-name layout, but relative to the process's
 * current directory. No state is kept between calls.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Diagnostics;
namespace braderex.SystemDAL
{
    public class FileHandle
    {
        /// <summary>
        /// 文本写入
        /// </summary>
        /// <param name="FolderName">文件夹名称</param>
        /// <param name="FileName">文件名称</param>
        /// <param name="Text">文本内容</param>
        /// <returns></returns>
        public static bool FileWrite(string FolderName, string FileName, string Text)
        {
            try
            {
                if (!Directory.Exists(User.rootdir + "\\" + FolderName))
                {
                    Directory.CreateDirectory(User.rootdir + "\\" + FolderName);
                }
                string path = User.rootdir + "\\" + FolderName + "\\" + FileName;
                // File.CreateText truncates any existing file, so each call replaces the whole
                // content, and WriteLine adds a line break after Text.
                StreamWriter sw = System.IO.File.CreateText(path);

                sw.WriteLine(Text);
                sw.Close();
            }
            catch (Exception ex)
            {
                // Because the exception is rethrown, the existence check below runs only after a
                // write that did not throw.
                throw ex;
            }
            return File.Exists(User.rootdir + "\\" + FolderName + "\\" + FileName);
        }
        /// <summary>
        /// 读取文件
        /// </summary>
        /// <param name="FolderName"></param>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public static string ReadFile(string FolderName, string FileName)
        {
            // The path is built from Environment.CurrentDirectory at call time, not from the
            // rootdir value that User captured when it was initialised.
            return File.ReadAllText(Environment.CurrentDirectory + "\\" + FolderName + "\\" + FileName);
        }
        /// <summary>
        /// 开机启动
        /// </summary>
        /// <param name="onOff"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public static bool SetMeStartByAutoStartPath(bool onOff, out string errMsg)
        {
            // res becomes true only if the process path, Startup folder and file-name lookups all
            // finish without throwing; on failure errMsg holds the message followed by the stack
            // trace.
            bool res = false;
            errMsg = string.Empty;
            try
            {
                string appPath = Process.GetCurrentProcess().MainModule.FileName;
                string sysAutoStartPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Startup);
                string name = Path.GetFileName(appPath);
                res = true;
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
