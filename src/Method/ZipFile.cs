/*
 * Zips a folder with SharpZipLib, reporting failure as false.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;

namespace braderex.Method
{
    public class ZipFile
    {
        /// <summary>
        /// 压缩文件夹，参数为“文件夹,压缩文件路径”，已有的压缩文件被替换
        /// </summary>
        public bool StartZip(string arg)
        {
            try
            {
                // For "D:\data,D:\out.zip", s[0] is the folder and s[1] the zip; without a comma
                // s[1] throws and the method returns false.
                string[] s = arg.Split(',');
                new FastZip().CreateZip(s[1], s[0], true, null);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
