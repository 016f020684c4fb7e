/*
 * Finds a .xd or .ecg file on a removable drive and reports its size in bytes. GetSDHolterPath
 * searches only the root folder of each ready removable drive, and SDFileLength returns 0 when no
 * file is found.
 */
using System;
using System.IO;

namespace braderex.ECGDAL
{
    public class ReadNewHolter
    {
        public static string GetSDHolterPath()
        {
            string path = null;
            // Drives that are not ready, such as an empty card slot, are skipped.
            try
            {
                DriveInfo[] allDrives = DriveInfo.GetDrives();
                foreach (DriveInfo item in allDrives)
                {
                    if (item.DriveType == DriveType.Removable && item.IsReady)
                    {
                        // Only drives larger than this many bytes are searched.
                        if (item.TotalSize > 632171008)
                        {
                            string[] files = Directory.GetFiles(item.Name, "*.xd");
                            foreach (string file in files)
                            {
                                // Each match overwrites path, so the last .xd file listed wins,
                                // and any .ecg file found next replaces it. A later qualifying
                                // drive replaces both.
                                path = file;
                            }
                            files = Directory.GetFiles(item.Name, "*.ecg");
                            foreach (string file in files)
                            {
                                path = file;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {

            }
            // Null when nothing matched. After an exception, whatever path was found before it is
            // returned.
            return path;
        }
        /// <summary>
        /// 获取SD卡文件的大小
        /// </summary>
        /// <returns></returns>
        public static Int64 SDFileLength()
        {
            Int64 length = 0;
            string path = GetSDHolterPath();
            if (!string.IsNullOrEmpty(path))
            {
                FileInfo fi = new FileInfo(path);
                length = fi.Length;
            }
            return length;
        }
    }
}
