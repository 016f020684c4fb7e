/*
 * Reads and writes string values under one fixed subkey of HKEY_CURRENT_USER\SOFTWARE.
 * Create_RegKey first makes sure that subkey exists through Create_RegCompanyInfo, then writes a
 * value only when its name is not already present, so an existing value is left as it is.
 * Read_RegKeyValue returns null for a missing name. The Is... methods enumerate key or value names
 * on every call and act as the shared gate for both paths. Registry errors inside
 * IsRegKeyNameExist become a message box and a false result rather than an exception.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace braderex.SystemDAL
{
    public class RegeditHandle
    {
        #region 读操作
        /// <summary>
        /// 通过已知的注册键值名称读取注册值
        /// </summary>
        /// <param name="RegKeyName">注册表键值名称</param>
        /// <returns></returns>
        public static string Read_RegKeyValue(string RegKeyName)
        {
            // A missing value name gives null rather than an exception, so callers must handle
            // null.
            if (!IsRegKeyNameExist(RegKeyName)) return null;

            string ret = null;

            RegistryKey hkcu = Registry.CurrentUser;

            RegistryKey mykey = hkcu.OpenSubKey("SOFTWARE\\Fenmenia", true);

            // ToString also converts values that are not strings, so a stored DWORD 5 reads back
            // as "5".
            ret = mykey.GetValue(RegKeyName).ToString();
            hkcu.Close();
            return ret;
        }

        #endregion

        #region 增加操作
        /// <summary>
        /// 在HKEY_CURRENT_USER注册表底下创建一个键值名
        /// </summary>
        /// <param name="RegKeyName">将要创建的注册键值名</param>
        /// <param name="RegKeyValue">该注册键值对应的值</param>
        /// <returns>true表示成功创建，false表示创建失败</returns>
        public static bool Create_RegKey(string RegKeyName, string RegKeyValue)
        {
            // The method returns false only when the subkey still cannot be found after creation
            // was attempted.
            if (!Create_RegCompanyInfo()) return false;//判断企业名不存在，就创建企业名

            // An existing name returns true at once without writing: a call with ("a","2") after
            // ("a","1") still leaves "1" stored.
            if (IsRegKeyNameExist(RegKeyName)) return true;

            RegistryKey hkcu = Registry.CurrentUser;

            RegistryKey software = hkcu.OpenSubKey("SOFTWARE\\Fenmenia", true);

            software.SetValue(RegKeyName, RegKeyValue);
            // Success is confirmed by enumerating the value names again rather than by trusting
            // SetValue.
            return IsRegKeyNameExist(RegKeyName);


        }

        /// <summary>
        /// 在HKEY_CURRENT_USER注册表下的SOFTWARE路径下创建企业名
        /// </summary>
        /// <remarks>有企业名，那么其他信息才依附于企业名而存在</remarks>
        /// <returns>true表示成功创建，false表示创建失败</returns>
        public static bool Create_RegCompanyInfo()
        {
            if (IsCompanyNameExist()) return true;

            RegistryKey hkcu = Registry.CurrentUser;

            // CreateSubKey opens the key when it already exists and creates it otherwise.
            RegistryKey registrykey = hkcu.CreateSubKey("SOFTWARE\\Fenmenia");

            hkcu.Close();

            // The result is checked with the same enumeration that serves as the early exit above.
            return IsCompanyNameExist();

        }
        #endregion


        #region “判断是否已经存在”操作
        /// <summary>
        /// 判断企业名是否存在
        /// </summary>
        /// <returns>true表示已经存在，false表示不存在</returns>
        public static bool IsCompanyNameExist()
        {
            string[] keyNames;

            RegistryKey hkcu = Registry.CurrentUser;

            RegistryKey software = hkcu.OpenSubKey("SOFTWARE");

            // Only the direct children of SOFTWARE are listed, so the match is exactly one level
            // deep.
            keyNames = software.GetSubKeyNames();
            #region 判断是否指定的名称存在
            foreach (string item in keyNames)
            {
                if (string.Equals(item, "Fenmenia", StringComparison.OrdinalIgnoreCase))//注册表键名不区分大小写
                {
                    hkcu.Close();
                    return true;
                }
            }
            #endregion
            hkcu.Close();
            return false;

        }
        /// <summary>
        /// 判断注册键值是否存在
        /// </summary>
        /// <param name="RegKeyName">将要检查的注册键值名</param>
        /// <returns>true表示已经存在的HKCU底下，false表示不存在</returns>
        public static bool IsRegKeyNameExist(string RegKeyName)
        {
            try
            {
                string[] keyNames;

                RegistryKey hkcu = Registry.CurrentUser;

                RegistryKey software = hkcu.OpenSubKey("SOFTWARE\\Fenmenia");
                // A missing subkey counts as "value absent" rather than as an error.
                if (software == null)
                {
                    hkcu.Close();
                    return false;
                }

                keyNames = software.GetValueNames();

                #region 判断是否指定的名称存在
                foreach (string item in keyNames)
                {
                    // Value names are compared with ==, which is case-sensitive, unlike the
                    // ordinal ignore-case subkey check above: "Code" does not match a stored
                    // "code".
                    if (item == RegKeyName)
                    {
                        hkcu.Close();
                        return true;
                    }
                }
                #endregion
                hkcu.Close();
                return false;
            }
            catch (Exception e)
            {
                // Any exception, for example denied access, is shown to the user and reported as
                // not existing, so Create_RegKey then goes on to attempt the write.
                MessageBox.Show("注册表错误：" + e.Message);
                return false;
            }
        }
        #endregion

    }


}
