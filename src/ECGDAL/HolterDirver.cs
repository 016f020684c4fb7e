/*
 * Colours a label green or red depending on whether Hard.WhoUsbDevice finds a known device, shows
 * that device's type text, and passes the text to UserLoad.HolterDirver once per connection.
 */
using System.Windows.Forms;

namespace braderex.ECGDAL
{
    public class HolterDirver
    {
        private static string DeviceType;

        /// <summary>
        /// This field is static, so the once-per-connection report holds across instances. It is
        /// cleared when a poll finds no device, which lets the next connection report again.
        /// </summary>
        static bool KindReported;

        public void HolterKind(ref System.Windows.Forms.Label l)
        {
            int kind = Hard.WhoUsbDevice();
            l.BackColor = (kind != 0) ? System.Drawing.Color.Green : System.Drawing.Color.Red;
            if (kind != 0 && !KindReported)
            {
                KindReported = true;
                switch (kind)
                {
                    case 1:
                        DeviceType = "驱动-Flash100";
                        break;
                    case 2:
                        DeviceType = "无驱-SD100";
                        break;
                    case 3:
                        DeviceType = "无驱-SD200";
                        break;
                    case 4:
                        DeviceType = "无驱-SD100S";
                        break;
                }
                new UserLoad().HolterDirver(DeviceType);
            }

            l.Text = (kind != 0) ? DeviceType ?? "" : "设备未连接";

            if (kind == 0 && KindReported) { KindReported = false; }
        }
    }
}
