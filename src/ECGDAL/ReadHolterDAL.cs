/*
 * Passes a .xd path under User.Dir_Ecg to the ReceiveXDT export of XDTDLL.dll, loaded through
 * ReadHolter, and reports whether the call succeeded.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Management;
namespace braderex.ECGDAL
{
    /// <summary>
    /// dll数据读取类
    /// </summary>
    public class ReadHolterDAL
    {
        public delegate int ReceiveXDT(string sFilename);
        public bool ReadXD(string FileName)
        {
            bool ok = false;
            try
            {
                ReceiveXDT rx = (ReceiveXDT)new ReadHolter("XDTDLL.dll").Invoke("ReceiveXDT", typeof(ReceiveXDT));
                string fileName = Path.Combine(User.Dir_Ecg, FileName + ".xd");
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
                // Only a return of 1 counts as success. Any other value, or any exception while
                // loading, deleting or calling, yields false.
                ok = rx(fileName) == 1;
            }
            catch
            {
                ok = false;
            }
            return ok;
        }
    }
}
