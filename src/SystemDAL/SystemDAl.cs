/*
 * Produces a machine-bound registration code from an encrypted cache file. CreateRegFile gathers
 * the disk ID, MAC address and GetSmBisoUUID value. It keeps an existing file when that file's
 * disk ID and third field still match this machine, and otherwise rewrites it with the current
 * values and a fresh timestamp. RegCode must run CreateRegFile first; it then decrypts the file
 * and encrypts the disk ID joined to the stored timestamp as the code shown to the user.
 */
using System;
using System.IO;
using System.Management;
using System.Security;
using System.Security.AccessControl;
using Microsoft.Win32;
using braderex.Method;
using braderex;


namespace braderex.SystemDAL
{
    public class SystemDAl
    {
        //注册表处理
        public void RegeditHandle()
        {

        }
        private bool CreateRegFile()
        {
            try
            {
                string DiskID, MacAddress, BISOUUID, date;
                DiskID = GetSystemInfo.GetHardDiskID();
                MacAddress = GetSystemInfo.GetMacAddress();
                // A "U" prefix is added before the value is compared or stored, so the stored
                // third field starts with U.
                BISOUUID = "U" + GetSystemInfo.GetSmBisoUUID();
                // The pattern yyyyMMddHHmmssffff yields an 18-digit string, down to
                // ten-thousandths of a second.
                date = string.Format("{0:yyyyMMddHHmmssffff}", DateTime.Now);
                if (File.Exists(User.Dir_Cache + "fenmenia"))
                {
                    string e = File.ReadAllText(User.Dir_Cache + "fenmenia");
                    string ee = "";

                    ee = Encryption.DesDecry(e, "CHANGEME");
                    // The file holds disk@mac@uuid@timestamp, and only fields 0 and 2 are
                    // compared, so a changed MAC address alone keeps the old file and its
                    // timestamp.
                    if (BISOUUID == ee.Split('@')[2] && DiskID == ee.Split('@')[0])
                    {
                        return true;
                    }
                    else
                    {
                        // On a mismatch the file is replaced, which gives it a new timestamp and
                        // therefore a new registration code.
                        File.Delete(User.Dir_Cache + "fenmenia");
                        e = Encryption.DesEncrypt(DiskID + "@" + MacAddress + "@" + BISOUUID + "@" + date, "CHANGEME");
                        File.WriteAllText(User.Dir_Cache + "fenmenia", e);
                        return true;
                    }
                }
                else
                {
                    string en = Encryption.DesEncrypt(DiskID + "@" + MacAddress + "@" + BISOUUID + "@" + date, "CHANGEME");
                    File.WriteAllText(User.Dir_Cache + "fenmenia", en);
                    return true;
                }
            }
            catch
            {
                // Any failure, such as a missing cache folder or a decryption error, becomes
                // false, which RegCode reports as the administrator-rights message.
                return false;
            }
        }
        /// <summary>
        /// 返回注册码
        /// </summary>
        public string RegCode()
        {
            if (!CreateRegFile())
            {
                return "获取机器码失败，请用管理员权限运行该程序。";
            }
            else
            {
                string r;
                try
                {
                    string str = Encryption.DesDecry(File.ReadAllText(User.Dir_Cache + "fenmenia"), "CHANGEME");
                    // The code is the disk ID and the timestamp concatenated with no separator,
                    // then encrypted; the MAC and the third field do not affect it.
                    r = Encryption.DesEncrypt(str.Split('@')[0] + str.Split('@')[3], "CHANGEME");
                }
                catch (Exception ex)
                {
                    r = "获取失败，请联系优淏特工作人员，错误原因：" + ex.Message;
                }
                return r;
            }

        }

    }
}
