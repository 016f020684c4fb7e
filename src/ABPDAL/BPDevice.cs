/*
 * Reaches one USB HID device through HIDApi, with every member taking the same static lock.
 * GetAllDevices splits the text HIDApi.FindDevice fills into one device name per line, and the
 * static helpers open the first name. Send writes a newline-terminated text command built with
 * Command. Read gathers reply reports into a Response that splits the text into a first line, data
 * lines and a prompt. The open handle is a static field shared by all instances. FindABPUSB
 * separately finds a serial adapter's display name through WMI by vendor and product ID.
 */
using System;
using System.Collections.Generic;

using System.IO;
using System.Text;

namespace braderex.ABPDAL
{
    public class BPDevice : IDisposable
    {
        public static void Install()
        {
            lock (_accessLock)
            {
                HIDApi.Install();
            }
        }
        public static void Uninstall()
        {
            lock (_accessLock)
            {
                HIDApi.Uninstall();
            }
        }
        /// <summary>
        /// Only the first listed device is used. Returns -1 with no device, 0 when the first data
        /// line contains OK, and -2 otherwise. An IOException from opening the device is not
        /// caught.
        /// </summary>
        public static int ClearData()
        {
            lock (_accessLock)
            {
                List<string> devices = GetAllDevices();

                if (devices.Count == 0)
                {
                    return -1;
                }

                using (BPDevice ware = new BPDevice(devices[0]))
                {
                    ware.Send(new Command("clr"));
                    Response result = ware.Read();
                    if (result.Data.Count > 0 && result.Data[0].Contains("OK"))
                    {
                        return 0;
                    }
                    return -2;
                }
            }
        }
        /// <summary>
        /// Returns the first data line of the ruid reply, or null when no device is listed or the
        /// reply has no data line.
        /// </summary>
        public static string GetUniqueID()
        {
            lock (_accessLock)
            {
                List<string> devices = GetAllDevices();

                if (devices.Count == 0)
                {
                    return null;
                }

                using (BPDevice ware = new BPDevice(devices[0]))
                {
                    ware.Send(new Command("ruid"));
                    Response result = ware.Read();
                    if (result.Data.Count > 0)
                    {
                        return result.Data[0];
                    }
                    return null;
                }
            }
        }
        /// <summary>
        /// Same pattern as GetUniqueID, using the rset command.
        /// </summary>
        public static string GetRecordID()
        {
            lock (_accessLock)
            {
                List<string> devices = GetAllDevices();

                if (devices.Count == 0)
                {
                    return null;
                }

                using (BPDevice ware = new BPDevice(devices[0]))
                {
                    ware.Send(new Command("rset"));
                    Response result = ware.Read();
                    if (result.Data.Count > 0)
                    {
                        return result.Data[0];
                    }
                    return null;
                }
            }
        }
        /// <summary>
        /// HIDApi.FindDevice fills a buffer with capacity 10240, and each non-empty line becomes
        /// one entry, in order. Peek returns -1 at the end of the text, which ends the loop.
        /// </summary>
        public static List<string> GetAllDevices()
        {
            lock (_accessLock)
            {
                StringBuilder longString = new StringBuilder(10240);
                HIDApi.FindDevice(longString);

                List<string> rts = new List<string>();

                using (StringReader reader = new StringReader(longString.ToString()))
                {
                    while (reader.Peek() > 0)
                    {
                        String line = reader.ReadLine();
                        if (!String.IsNullOrEmpty(line))
                        {
                            rts.Add(line);
                        }
                    }
                }
                return rts;
            }
        }


        /// <summary>
        /// One lock guards every static and instance member. C# locks are re-entrant, so ClearData
        /// can call GetAllDevices and the constructor while already holding it.
        /// </summary>
        private static object _accessLock = new object();

        /// <summary>
        /// Static, so all BPDevice instances share one handle: constructing another replaces it,
        /// and disposing any instance closes it for all.
        /// </summary>
        private static IntPtr _device = IntPtr.Zero;
        public BPDevice(string name)
        {
            lock (_accessLock)
            {
                _device = HIDApi.OpenDevice(name);
                // A zero handle means the open failed, so no instance is returned in that case.
                if (_device == IntPtr.Zero)
                {
                    throw new IOException("打开设备" + name + "失败");
                }
            }
        }
        public void Send(Command cmd)
        {
            lock (_accessLock)
            {
                string str = cmd.ToString();
                // A missing line ending is added, so "clr" goes out as "clr" plus
                // Environment.NewLine. Text that already ends with one is sent unchanged.
                if (!str.EndsWith(Environment.NewLine))
                {
                    str += Environment.NewLine;
                }
                HIDApi.WriteData(_device, str);
            }
        }
        /// <summary>
        /// Reads reports of up to 65 bytes until ReadData returns zero or less. Zero bytes inside a
        /// report are dropped before the text is decoded.
        /// </summary>
        public Response Read()
        {
            lock (_accessLock)
            {
                Response result = null;
                using (MemoryStream stream = new MemoryStream())
                {
                    byte[] report = new byte[65];
                    while (true)
                    {
                        int length = HIDApi.ReadData(_device, report, report.Length);

                        if (length <= 0)
                        {
                            break;
                        }

                        for (int i = 0; i < length; i++)
                        {
                            if (report[i] > 0)
                            {
                                stream.WriteByte(report[i]);
                            }
                        }
                    }

                    // Rewinds so Response reads from the start. Response consumes the stream
                    // inside its constructor, before this using block disposes it.
                    stream.Position = 0;
                    result = new Response(stream);
                }
                return result;
            }
        }

        /// <summary>
        /// Closes the shared handle and zeroes it, so a second Dispose does nothing.
        /// </summary>
        public void Dispose()
        {
            lock (_accessLock)
            {
                if (IntPtr.Zero != _device)
                {
                    HIDApi.CloseDevice(_device);
                    _device = IntPtr.Zero;
                }

            }
        }

    }

    /// <summary>
    /// Builds a text command: a name followed by space-separated arguments, with AddLine starting
    /// further lines. Strings go in as they are, and integers go in as upper-case hex of at least
    /// two digits.
    /// </summary>
    public class Command
    {
        private StringBuilder _cmd = new StringBuilder();
        public Command()
        {

        }
        public Command(string cmd)
        {
            _cmd.Append(cmd);
        }
        public Command(string name, params string[] args)
        {
            _cmd.Append(name);
            foreach (string arg in args)
            {
                AddArg(arg);
            }
        }
        public Command(string name, params int[] args)
        {
            _cmd.Append(name);
            foreach (int arg in args)
            {
                AddArg(arg);
            }
        }

        public void AddArg(string arg)
        {
            _cmd.Append(' ').Append(arg);
        }
        /// <summary>
        /// 10 becomes 0A and 255 becomes FF; larger values take more digits, so 300 becomes 12C.
        /// </summary>
        public void AddArg(int arg)
        {
            _cmd.Append(' ').Append(arg.ToString("X2"));
        }
        public void AddArg(params string[] args)
        {
            foreach (string arg in args)
            {
                AddArg(arg);
            }
        }
        public void AddArg(params int[] args)
        {
            foreach (int arg in args)
            {
                AddArg(arg);
            }
        }

        public void AddLine(string line)
        {
            // Environment.NewLine goes before each added line, so Send supplies only the final
            // line ending.
            _cmd.AppendLine().Append(line);
        }

        public void AddLine(string name, params string[] args)
        {
            _cmd.AppendLine().Append(name);
            AddArg(args);
        }
        public void AddLine(string name, params int[] args)
        {
            _cmd.AppendLine().Append(name);
            AddArg(args);
        }
        /// <summary>
        /// Both lines pass their numbers through AddArg(int), so every part, the year included, is
        /// sent in hex; month 12 is sent as 0C.
        /// </summary>
        public void AddNowTime()
        {
            AddLine("sdt", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            AddLine("st", DateTime.Now.Hour, DateTime.Now.Minute);

        }

        public override string ToString()
        {
            return _cmd.ToString();
        }
    }


    class FindABPUSB
    {
        /// <summary>
        /// Tries findABPUSB up to three times with 500 ms pauses between tries, and returns null
        /// after the third miss.
        /// </summary>
        public static string CheckUSBExist()
        {
            string USBFullName = null;
            for (int i = 0; i < 3; i++)
            {
                USBFullName = findABPUSB();
                if (!string.IsNullOrEmpty(USBFullName))
                {
                    break;
                }
                else
                {
                    if (i == 2)
                    {
                        return null;
                    }
                    System.Threading.Thread.Sleep(500);
                }
            }
            return USBFullName;
        }
        public static string findABPUSB()
        {
            string ABPPort = null;
            String VID = "067B";
            String PID = "2303";
            System.Management.ManagementObjectCollection.ManagementObjectEnumerator MOE = null;
            // Walks every Win32_PnPEntity in root\CIMV2 and stops at the first match.
            System.Management.ManagementObjectSearcher MOS = new System.Management.ManagementObjectSearcher(@"root\CIMV2", "SELECT * FROM WIN32_PnPEntity");
            try
            {
                MOE = MOS.Get().GetEnumerator();
                while (MOE.MoveNext())
                {
                    System.Management.ManagementObject MO = (System.Management.ManagementObject)MOE.Current;
                    // A candidate needs a Caption containing "(COM", matched case-sensitively
                    // because InStr uses binary compare. Its DeviceID must also start with USB\V.
                    if (Microsoft.VisualBasic.Strings.InStr(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(MO["Caption"]), "(COM", Microsoft.VisualBasic.CompareMethod.Binary) > 0 && (MO["DeviceID"].ToString().Substring(0, 5).Equals(@"USB\V")))
                    {
                        // The first 21 characters must equal USB\VID_ plus VID, &PID_ and PID. The
                        // returned Name keeps the (COMn) part that CheckSerialExist searches for.
                        if (MO["DeviceID"].ToString().Substring(0, 21).Equals("USB\\VID_" + VID + "&PID_" + PID))
                        {
                            ABPPort = MO["Name"].ToString();
                            break;
                        }

                    }
                }
            }
            finally
            {
                // The enumerator is disposed even when an exception escapes the query.
                if (MOE != null)
                {
                    MOE.Dispose();
                }
            }
            return ABPPort;
        }
    }


    /// <summary>
    /// The first non-empty line of the reply becomes CommandText and the rest go to Data. With two
    /// or more data lines, the last one moves to Prompt. Lines A, B, C give CommandText A, Data [B]
    /// and Prompt C, while lines A, B leave B in Data and Prompt null.
    /// </summary>
    public class Response
    {
        private string _commandText;
        private List<string> _data = new List<string>();
        private string _prompt;

        public string CommandText
        {
            get { return _commandText; }
        }

        public List<string> Data
        {
            get { return _data; }
        }

        public string Prompt
        {
            get { return _prompt; }
        }

        public Response(Stream stream)
        {
            // Decodes with Encoding.Default, and disposing the reader also closes the stream
            // passed in. Blank lines are skipped, and Peek returning -1 at the end stops the loop.
            using (StreamReader reader = new StreamReader(stream, Encoding.Default))
            {
                while (reader.Peek() > 0)
                {
                    string line = reader.ReadLine();
                    if (!string.IsNullOrEmpty(line))
                    {
                        if (_commandText == null)
                        {
                            _commandText = line;
                        }
                        else
                        {
                            Data.Add(line);
                        }
                    }
                }
            }

            if (Data.Count > 1)
            {
                _prompt = Data[Data.Count - 1];
                Data.RemoveAt(Data.Count - 1);
            }

        }
    }


}
