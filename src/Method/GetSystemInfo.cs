/*
 * Reads hardware identifiers through WMI. Each public method runs one query through First and
 * returns a trimmed string, or an empty string when no instance has a value.
 */
using System;
using System.Management;

namespace braderex.Method
{
    /// <summary>
    /// 通过WMI读取本机硬件信息
    /// </summary>
    public class GetSystemInfo
    {
        /// <summary>
        /// Scans the instances in the order WMI returns them and stops at the first value that is
        /// non-null and non-blank, so with several disks or adapters only that first one is
        /// reported.
        /// </summary>
        static string First(string wmiClass, string property)
        {
            foreach (ManagementObject mo in new ManagementObjectSearcher("SELECT * FROM " + wmiClass).Get())
            {
                object value = mo[property];
                if (value != null && value.ToString().Trim() != "")
                    return value.ToString().Trim();
            }
            return "";
        }

        /// <summary>
        /// 系统位数 x64 / x86
        /// </summary>
        public static string SystemBit()
        {
            // Only an AddressWidth of exactly "64" gives "x64"; "32" or an empty result gives
            // "x86".
            return First("Win32_Processor", "AddressWidth") == "64" ? "x64" : "x86";
        }

        /// <summary>
        /// 硬盘序列号
        /// </summary>
        public static string GetHardDiskID()
        {
            return First("Win32_DiskDrive", "SerialNumber");
        }

        /// <summary>
        /// 网卡MAC地址
        /// </summary>
        public static string GetMacAddress()
        {
            return First("Win32_NetworkAdapterConfiguration", "MACAddress");
        }

        /// <summary>
        /// 主板UUID
        /// </summary>
        public static string GetSmBisoUUID()
        {
            return First("Win32_ComputerSystemProduct", "UUID");
        }
    }
}
