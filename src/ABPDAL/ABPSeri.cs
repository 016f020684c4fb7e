/*
 * Talks to a serial device through one shared static SerialPort. PortName is chosen by matching
 * the WMI name from FindABPUSB or by index, and it must be set before serialPort_Open, which opens
 * the port at 115200 baud, 8N1. Fixed command frames get their variable bytes from setTime and
 * setCRC and are written to the open port. serialRead then polls until the reply stops growing.
 * abpRead chains these steps, falls back to trying each system port in turn, and finishes by
 * sending the clear command.
 */
using System;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Threading;

namespace braderex.ABPDAL
{
    class ABPSeri
    {
        public static SerialPort serialPort = new SerialPort();
        /// <summary>
        /// Set by CheckSerialExist or reSelectPort and read by serialPort_Open; a failed lookup
        /// leaves the previous value in place.
        /// </summary>
        public static String PortName;
        /// <summary>
        /// nb is 1-based, so nb 1 takes the first name from GetPortNames. An nb past the end throws
        /// inside the try and returns null, which is what ends the port scan in abpRead.
        /// </summary>
        public static String reSelectPort(int nb)
        {
            try
            {
                String[] allSerial = SerialPort.GetPortNames();
                if (allSerial.Length == 0 && allSerial.Length < nb)
                {
                    return null;
                }
                PortName = allSerial[nb - 1];
                return PortName;
            }
            catch { return null; }
        }
        /// <summary>
        /// The system port whose name stands in parentheses in strFullName becomes PortName, as
        /// the WMI name passed in carries its port.
        /// </summary>
        public static bool CheckSerialExist(String strFullName)
        {
            try
            {
                String[] allSerial = SerialPort.GetPortNames();
                if (allSerial.Length == 0)
                {
                    return false;
                }
                for (int i = 0; i < allSerial.Length; i++)
                {
                    // The parentheses keep COM1 from matching a name that ends in (COM10).
                    if (strFullName.Contains("(" + allSerial[i] + ")"))
                    {
                        PortName = allSerial[i];
                        return true;
                    }
                }

            }
            catch { return false; }
            return false;
        }

        /// <summary>
        /// Any exception, such as an unset PortName or a port already in use, comes back as false.
        /// </summary>
        public static bool serialPort_Open()
        {
            try
            {
                serialPort.PortName = PortName;
                serialPort.BaudRate = 115200;
                serialPort.DataBits = 8;
                serialPort.StopBits = StopBits.One;
                serialPort.Parity = Parity.None;
                serialPort.Open();
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }
        /// <summary>
        /// Does nothing unless the port is open and swallows every exception, so callers cannot
        /// tell whether closing worked.
        /// </summary>
        public static void serialPort_Close()
        {
            try
            {
                if (serialPort.IsOpen)
                {
                    serialPort.DiscardInBuffer();
                    serialPort.Dispose();
                    serialPort.Close();
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Writes five raw bytes from start: year modulo 2000, then month, day, hour and minute. A
        /// time of 9:05 gives 0x09, 0x05 in the last two.
        /// </summary>
        public static void setTime(byte[] bt, int start)
        {
            DateTime now = DateTime.Now;
            bt[start] = Convert.ToByte(now.Year % 2000);
            bt[start + 1] = Convert.ToByte(now.Month);
            bt[start + 2] = Convert.ToByte(now.Day);
            bt[start + 3] = Convert.ToByte(now.Hour);
            bt[start + 4] = Convert.ToByte(now.Minute);

        }
        /// <summary>
        /// Writes three bytes from start: the 16-bit sum of bytes 2 to start-1 (high byte, then low
        /// byte), then the XOR of the same range. A covered range of 0xF0, 0x20 gives 0x01, 0x10
        /// and 0xD0.
        /// </summary>
        public static void setCRC(byte[] bts, int start)
        {
            UInt16 sum = 0;
            for (int i = 2; i < start; i++)
            {
                sum = Convert.ToUInt16(sum + bts[i]);
            }
            bts[start] = Convert.ToByte(sum / 256);
            bts[start + 1] = Convert.ToByte(sum % 256);
            byte btCrc = bts[2];
            for (int i = 3; i < start; i++)
            {
                btCrc = Convert.ToByte(btCrc ^ bts[i]);
            }
            bts[start + 2] = btCrc;
        }
        public static void cmdLink()
        {
            byte[] bt = new byte[] { 0x40, 0x01, 0x06, 0x01, 0x01, 0x06, 0x01, 0x01, 0x01, 0x01, 0x01, 0x02, 0x02, 0x02, 0x21 };
            // setTime must run first because the checksum covers indexes 2 to 10, which include
            // the time bytes at 6 to 10. The checksum then fills 11 to 13.
            setTime(bt, 6);
            setCRC(bt, 11);
            // Write errors are swallowed, so a failure only shows up as a null from the next
            // serialRead.
            try
            {
                serialPort.Write(bt, 0, bt.Length);
            }
            catch
            { }
        }
        public static void getABPData()
        {
            byte[] bt = new byte[] { 0x40, 0x01, 0x06, 0x01, 0x03, 0x01, 0x02, 0x02, 0x02, 0x21 };
            // Here the checksum covers indexes 2 to 5 and lands at 6 to 8, the same layout
            // getABPPlan and clearData use.
            setCRC(bt, 6);
            try
            {
                serialPort.Write(bt, 0, bt.Length);
            }
            catch
            { }

        }
        public static void getABPPlan()
        {
            byte[] bt = new byte[] { 0x40, 0x01, 0x06, 0x01, 0x02, 0x01, 0x02, 0x02, 0x02, 0x21 };
            setCRC(bt, 6);
            try
            {
                serialPort.Write(bt, 0, bt.Length);
            }
            catch
            { }

        }
        public static void clearData()
        {
            byte[] bt = new byte[] { 0x40, 0x01, 0x06, 0x01, 0x04, 0x01, 0x02, 0x02, 0x02, 0x21 };
            setCRC(bt, 6);
            try
            {
                serialPort.Write(bt, 0, bt.Length);
            }
            catch
            { }
        }
        /// <summary>
        /// Closes right after sending without reading a reply, so true only means the port opened.
        /// </summary>
        public static bool ABPClearData()//清除数据
        {
            if (serialPort_Open())
            {
                clearData();
                serialPort_Close();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Polls up to 100 times, sleeping sleep/10 ms each time. It stops once a non-zero byte
        /// count repeats on two polls in a row. With sleep 500, each poll waits 50 ms and the total
        /// wait is capped near 5 s. Returns null if nothing arrived; otherwise it reads exactly the
        /// bytes counted at the last poll.
        /// </summary>
        public static byte[] serialRead(int sleep)
        {
            int bytes_to_read = 0;
            int lastCount = 0;
            byte[] recdatas;
            for (int i = 0; i < 100; i++)
            {
                Thread.Sleep(sleep / 10);
                bytes_to_read = serialPort.BytesToRead;
                if (bytes_to_read != 0)
                {
                    if (bytes_to_read == lastCount)
                    {
                        break;
                    }
                    else
                    {
                        lastCount = bytes_to_read;
                    }
                }
            }
            if (bytes_to_read == 0)
            {
                return null;
            }
            recdatas = new byte[bytes_to_read];
            serialPort.Read(recdatas, 0, bytes_to_read);
            return recdatas;
        }
        /// <summary>
        /// Discards whatever is waiting in the input buffer and then pauses 100 ms. An empty buffer
        /// returns at once, without the pause.
        /// </summary>
        public static void recData()//清除缓存区数据
        {
            if (serialPort.IsOpen)
            {
                try
                {
                    int iCount = serialPort.BytesToRead;
                    if (iCount == 0)
                    {
                        return;
                    }
                    byte[] readBuffer = new byte[iCount];
                    serialPort.Read(readBuffer, 0, iCount);
                }
                catch (Exception)
                {

                }
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Needs the port already open. The link reply gets about 10 s of polling and is discarded.
        /// The data reply gets about 50 s and goes with pid to ABPMsgDeal.MsgDeal. Failures come
        /// back as the strings ConError or DataError.
        /// </summary>
        public static String conABP(String pid)
        {
            ABPSeri.cmdLink();

            byte[] recDataCon = serialRead(1000);
            if (recDataCon == null) 
            {
                return "ConError";
            }
            ABPSeri.getABPData();

            byte[] recData = serialRead(5000);
            if (recData == null)
            {
                return "DataError";
            }
            return ABPMsgDeal.MsgDeal(recData, pid);
        }

        /// <summary>
        /// Produces lower-case two-digit hex with a space after each byte, so {0x0A, 0xFF} gives
        /// "0a ff ".
        /// </summary>
        public static String byteToStr(byte[] bt)
        {
            if (bt == null) return null;
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < bt.Length; i++)
            {
                sb.AppendFormat("{0:x2}", bt[i]);
                sb.AppendFormat(" ");
            }
            return sb.ToString();
        }
        /// <summary>
        /// Every path returns null; outcomes are reported only through message boxes.
        /// </summary>
        public static String abpRead()
        {
            String usbPort = FindABPUSB.findABPUSB();

            if (string.IsNullOrEmpty(usbPort))
            {
                System.Windows.Forms.MessageBox.Show("请连接血压设备！", "错误");
                return null;
            }
            if (!CheckSerialExist(usbPort))
            {
                System.Windows.Forms.MessageBox.Show("请检查血压驱动是否正确安装！", "错误");
                return null;
            }
            if (!ABPSeri.serialPort_Open())
            {
                System.Windows.Forms.MessageBox.Show("打开血压设备失败！", "错误");
                return null;
            }

            ABPSeri.cmdLink();
            byte[] recData = ABPSeri.serialRead(500);
            if (recData == null)
            {
                // Tries system ports from index 1 upward, closing the current port before each
                // attempt. It stops when a port answers the link command, or when reSelectPort
                // runs past the last port, which shows the failure and returns.
                for (int i = 1; ; i++)
                {
                    ABPSeri.serialPort_Close();
                    if (null == ABPSeri.reSelectPort(i))
                    {
                        System.Windows.Forms.MessageBox.Show(ABPSeri.PortName + ":血压计连接失败！", "错误");
                        ABPSeri.serialPort_Close();
                        return null;
                    }
                    if (ABPSeri.serialPort_Open())
                    {
                        ABPSeri.cmdLink();
                        recData = ABPSeri.serialRead(500);
                        if (recData != null)
                        {
                            break;
                        }
                    }
                }
            }
            // Reached once some port has answered: the clear reply is awaited and discarded before
            // closing.
            ABPSeri.clearData();
            ABPSeri.serialRead(500);
            ABPSeri.serialPort_Close();
            System.Windows.Forms.MessageBox.Show("重置完成！", "提示");
            return null;
        }
    }
}
