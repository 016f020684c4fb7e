/*
 * Queries WMI for each USB controller-to-device association and turns the first device whose
 * vendor and product IDs match a known pair into a small integer code. The IDs come from the
 * Dependent reference text: the part after the first '=' is searched for a VID_xxxx&PID_xxxx
 * pattern, and both hex fields are parsed. Returns 0 when no pair matches.
 */
using System;
using System.Management;
using System.Text.RegularExpressions;

namespace braderex.ECGDAL
{
    public class Hard
    {
        public struct PnPEntityInfo
        {
            public string PNPDeviceID;
            public string Name;
            public string Description;
            public string Service;
            public string Status;
            public ushort VendorID;
            public ushort ProductID;
            public Guid ClassGuid;
        }

        public static int WhoUsbDevice()
        {
            ManagementObjectCollection moc = new ManagementObjectSearcher("SELECT * FROM Win32_USBControllerDevice").Get();
            foreach (ManagementObject mo in moc)
            {
                string dependent = (mo["Dependent"] as String).Split('=')[1];
                Match m = Regex.Match(dependent, "VID_[0-9|A-F]{4}&PID_[0-9|A-F]{4}");
                if (m.Success)
                {
                    // In a match such as VID_0400&PID_C35D, characters 4 to 7 hold the vendor
                    // digits and 13 to 16 the product digits, so Substring(4, 4) and Substring(13,
                    // 4) give 0x400 and 0xC35D.
                    UInt16 vd = Convert.ToUInt16(m.Value.Substring(4, 4), 16); //Vendor ID
                    if (vd != 0 && 0x400 == vd)
                    {
                        UInt16 pd = Convert.ToUInt16(m.Value.Substring(13, 4), 16); //Product ID
                        if (pd != 0 && 0xC35D == pd)
                        {
                            // The search stops at the first matching device, so if several known
                            // devices are attached, the result depends on the order WMI returns
                            // them in.
                            return 1;
                        }
                    }
                    else if (vd != 0 && 0x5E3 == vd)
                    {
                        UInt16 pd = Convert.ToUInt16(m.Value.Substring(13, 4), 16); //Product ID
                        if (pd != 0 && 0x751 == pd)
                        {
                            return 2;
                        }
                        if (pd != 0 && 0x727 == pd)
                        {
                            return 3;
                        }
                    }
                    else if (vd != 0 && 0xAAAA == vd)
                    {
                        UInt16 pd = Convert.ToUInt16(m.Value.Substring(13, 4), 16); //Product ID
                        if (pd != 0 && 0x8816 == pd)
                        {
                            return 4;
                        }
                    }
                }
            }
            return 0;
        }
    }
}
