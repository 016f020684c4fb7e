/*
 * Exercises the blood-pressure recorder code end to end, with each test starting from Env.Reset
 * and the serial adapter entry plugged in. ABPSeri builds frames and check bytes and sends them
 * over a socat pty. ABPMsgDeal parses frames and saves the readings. MainForm reads from the
 * recorder into report pages, and AbpReportDAL works out the report statistics. The Command and
 * Response text formats are checked, and so is the HID recorder, which is driven by a device file.
 * Expected frames are rebuilt by Framed instead of being written out, so the check rule sits in
 * one place.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using braderex.ABPDAL;
using braderex.Model.ABP;
using Newtonsoft.Json;
using Xunit;

namespace braderex.Tests
{
    public class AbpTests
    {
        const string Dev = "/dev/ttyUSB8";
        /// <summary>
        /// A WMI device entry whose Name ends in the port Dev in parentheses; CheckSerialExist is
        /// matched against this Name below.
        /// </summary>
        const string Adapter = "[Win32_PnPEntity]\nCaption=Prolific USB-to-Serial Comm Port (COM9)\nDeviceID=USB\\VID_067B&PID_2303\\1\nName=Prolific USB-to-Serial Comm Port (" + Dev + ")\n";

        public AbpTests()
        {
            Env.Reset();
            // No Holter VID/PID is plugged; only the serial adapter entry is appended to the
            // simulated device file.
            Env.Plug(null, Adapter);
        }

        /// <summary>The check bytes worked out here: 16-bit sum high, low, then XOR, of bytes 2 on.</summary>
        static byte[] Framed(params byte[] head)
        {
            // The sum is kept as an int so it can pass 255. For the head 40 01 06 01 03 01, the
            // bytes from index 2 sum to 0x0B and XOR to 0x05, so the check bytes are 00 0B 05,
            // followed by the closing 0x21.
            int sum = head.Skip(2).Sum(b => b);
            byte x = head.Skip(2).Aggregate((a, b) => (byte)(a ^ b));
            return head.Concat(new byte[] { (byte)(sum >> 8), (byte)(sum & 0xFF), x, 0x21 }).ToArray();
        }

        static byte[] ReadOther(FileStream s, int n)
        {
            byte[] b = new byte[n];
            // A pty read can return fewer bytes than asked, so this loops until n bytes have
            // arrived; it blocks if fewer ever come.
            for (int got = 0; got < n;)
                got += s.Read(b, got, n - got);
            return b;
        }

        [Fact]
        public void LinkAndDataFramesCarryTheClockAndTheCheckBytes()
        {
            byte[] bt = { 0x40, 0x01, 0x06, 0x01, 0x03, 0x01, 0x02, 0x02, 0x02, 0x21 };
            // setCRC fills the three bytes after the six-byte head by the same sum-high, sum-low,
            // XOR rule as Framed, so the placeholder 02 02 02 becomes 00 0B 05.
            ABPSeri.setCRC(bt, 6);
            Assert.Equal(new byte[] { 0x40, 0x01, 0x06, 0x01, 0x03, 0x01, 0x00, 0x0B, 0x05, 0x21 }, bt);

            // Without the device script, the test plays the recorder and reads what the program
            // writes from the pty's other end.
            using (Env.Serial pty = new Env.Serial(Dev, false))
            using (FileStream other = new FileStream(pty.Other, FileMode.Open, FileAccess.ReadWrite))
            {
                ABPSeri.PortName = Dev;
                Assert.True(ABPSeri.serialPort_Open());
                DateTime now = DateTime.Now;
                ABPSeri.cmdLink();
                // Fifteen bytes: the six-byte head, five clock bytes, three check bytes and the
                // closing 0x21; the data request is 6 + 4 = 10.
                byte[] link = ReadOther(other, 15);
                ABPSeri.getABPData();
                byte[] data = ReadOther(other, 10);
                ABPSeri.serialPort_Close();

                byte[] time = link.Skip(6).Take(5).ToArray();
                // Clock bytes are year minus 2000, month, day, hour and minute. Seconds are
                // dropped, so the sent time can precede now by up to a minute, and the two-minute
                // margin covers that.
                Assert.True(new DateTime(2000 + time[0], time[1], time[2], time[3], time[4], 0) > now.AddMinutes(-2));
                Assert.Equal(Framed(new byte[] { 0x40, 0x01, 0x06, 0x01, 0x01, 0x06 }.Concat(time).ToArray()), link);
                Assert.Equal(Framed(0x40, 0x01, 0x06, 0x01, 0x03, 0x01), data);
            }
        }

        [Fact]
        public void MsgDealSavesGoodReadingsAndRejectsABadCheck()
        {
            // The head ends in the reading count 3, followed by eight bytes per reading: year
            // minus 2000, month, day, hour, minute, then the values saved as SP, DP and HeartRate.
            byte[] frame = Framed(0x40, 0x01, 0x06, 0x01, 0x03, 3,
                26, 12, 12, 9, 0, 128, 82, 74,
                26, 12, 12, 9, 30, 135, 85, 76,
                26, 12, 12, 23, 0, 112, 70, 62);
            // Deleted first so a file left by an earlier run cannot be what is read back.
            File.Delete(User.Dir_Abp + "M1");
            Assert.Equal("读取成功，共3条数据", ABPMsgDeal.MsgDeal(frame, "M1"));
            var list = JsonConvert.DeserializeObject<List<Abp_DataModel>>(File.ReadAllText(User.Dir_Abp + "M1"));
            Assert.Equal(new[] { "2026-12-12 09:00", "2026-12-12 09:30", "2026-12-12 23:00" }, list.Select(d => d.MeasureTIme));
            Assert.Equal(new[] { 135, 85, 76 }, new[] { list[1].SP, list[1].DP, list[1].HeartRate });

            // Flips the XOR byte, the one before the closing 0x21, so the frame keeps its length
            // but fails the check.
            frame[frame.Length - 2] ^= 0xFF;
            Assert.Equal("数据校验错误，请重新读取", ABPMsgDeal.MsgDeal(frame, "M2"));
            // Twelve bytes stops inside the first reading, and this must be reported as a frame
            // error, not a check error.
            Assert.Equal("数据帧错误，请重新读取", ABPMsgDeal.MsgDeal(frame.Take(12).ToArray(), "M2"));
            // Neither bad frame may leave a saved file behind.
            Assert.False(File.Exists(User.Dir_Abp + "M2"));
        }

        [Fact]
        public void SerialRecorderIsResetAndReadIntoTheThreeReportPages()
        {
            using (MainForm main = new MainForm())
            {
                using (new Env.Serial(Dev, true))
                {
                    // With the device script answering, abpRead is expected to show exactly one
                    // message box, captioned 提示.
                    Assert.Equal(new[] { "MessageBox:提示" }, Env.Dialogs(() => ABPSeri.abpRead()));
                }
                using (new Env.Serial(Dev, true))
                {
                    // The port is the one in the adapter's name, not one whose name begins it.
                    Assert.False(ABPSeri.CheckSerialExist("Prolific USB-to-Serial Comm Port (" + Dev + "1)"));
                    // Reads 40 readings into file A9 and renders them as three report pages, each
                    // also saved as A9-1.png to A9-3.png.
                    List<Image> pages = main.ReadAbp("A9", "张三");
                    Assert.Equal(3, pages.Count);
                    Assert.Equal(40, JsonConvert.DeserializeObject<List<Abp_DataModel>>(File.ReadAllText(User.Dir_Abp + "A9")).Count);
                    Assert.True(Enumerable.Range(1, 3).All(i => File.Exists(User.Dir_Abp + "A9-" + i + ".png")));
                }
                // Once the pty pair is disposed there is no port, so ReadAbp returns no pages and
                // abpRead shows a box captioned 错误.
                Assert.Empty(main.ReadAbp("A9", "张三"));
                Assert.Equal(new[] { "MessageBox:错误" }, Env.Dialogs(() => ABPSeri.abpRead()));
            }
        }

        static T Field<T>(AbpReportDAL dal, string name)
        {
            // Reads a private instance field by name; with a wrong name GetField returns null and
            // this line throws.
            return (T)typeof(AbpReportDAL).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dal);
        }

        [Fact]
        public void DayAndNightSplitAtSixAndTwentyTwoWithStrictLoads()
        {
            // Readings sit on each side of 06:00 and 22:00: 05:59 and 22:00 count as night, 06:00
            // and 21:59 as day.
            var list = new List<Abp_DataModel>
            {
                new Abp_DataModel { MeasureTIme = "2026-12-13 05:59", SP = 126, DP = 81, HeartRate = 60 },
                new Abp_DataModel { MeasureTIme = "2026-12-13 06:00", SP = 140, DP = 90, HeartRate = 70 },
                new Abp_DataModel { MeasureTIme = "2026-12-13 21:59", SP = 150, DP = 86, HeartRate = 80 },
                new Abp_DataModel { MeasureTIme = "2026-12-13 22:00", SP = 125, DP = 80, HeartRate = 64 },
            };
            AbpReportDAL dal = new AbpReportDAL();
            var p = new Abp_PatientModel { Name = "张三" };
            using (Bitmap b = new Bitmap(850, 1180))
            using (Graphics g = Graphics.FromImage(b))
            {
                // Drawn on screen and then again, the page counts the readings afresh.
                var shown = Env.Dialogs(() =>
                {
                    // Painting twice on one instance must still leave DayNum and NightNum at 2,
                    // not 4.
                    dal.ReportPaint(p, list, g);
                    dal.ReportPaint(p, list, g);
                    var dal2 = new AbpReportDAL();
                    dal2.ReportTrendChart(p, list, g);
                    dal2.ReportTablePaint(p, list, g);
                    Assert.Equal(new Size(850, 1180), new AbpReportDAL().ReportPaintImg(p, list, g).Size);
                    Assert.Equal(new Size(850, 1180), new AbpReportDAL().ReportTrendChartImg(p, list, g).Size);
                    Assert.Equal(new Size(850, 1180), new AbpReportDAL().ReportTablePaintImg(p, list, g).Size);
                });
                Assert.Empty(shown);
                // An empty list shows one message box with an empty caption.
                Assert.Equal(new[] { "MessageBox:" }, Env.Dialogs(() => new AbpReportDAL().ReportPaint(p, new List<Abp_DataModel>(), g)));
            }
            Abp_ReportModel r = Field<Abp_ReportModel>(dal, "r");
            Assert.Equal(2, Field<int>(dal, "DayNum"));
            Assert.Equal(2, Field<int>(dal, "NightNum"));
            // A load is the percent of a half's readings that count. By day one of two counts for
            // SP and none for DP. By night one of two counts for each.
            Assert.Equal(50f, r.DayLoadSP);
            Assert.Equal(0f, r.DayLoadDP);
            Assert.Equal(50f, r.NightLoadSP);
            Assert.Equal(50f, r.NightLoadDP);
            // Day SP is (140 + 150) / 2 = 145. Night SP is (126 + 125) / 2 = 125.5, which is
            // expected as 125. DayMaxPP is 150 − 86 = 64, and NightMinPP is 126 − 81 = 125 − 80 =
            // 45.
            Assert.Equal(145, r.DayAveSP);
            Assert.Equal(125, r.NightAveSP);
            Assert.Equal(64, r.DayMaxPP);
            Assert.Equal(45, r.NightMinPP);
            Assert.Equal(50f, r.LoadSP);
            Assert.Equal(150, r.MaxSP);
            Assert.Equal(7.69, r.VarSP);
        }

        [Fact]
        public void CommandTextAndResponseLines()
        {
            // Numbers are written as uppercase hex padded to two digits (5 → 05, 26 → 1A, 300 →
            // 12C), and each AddLine goes on its own line after the command.
            Command c = new Command("set", 5, 26, 300);
            c.AddLine("name", "a", "b");
            Assert.Equal("set 05 1A 12C" + Environment.NewLine + "name a b", c.ToString());
            Assert.Equal("rd", new Command("rd").ToString());

            Func<string, Response> parse = text => new Response(new MemoryStream(Encoding.ASCII.GetBytes(text)));
            Response one = parse("ruid\r\n");
            Assert.Equal("ruid", one.CommandText);
            Assert.Empty(one.Data);
            // The first line is taken as CommandText and blank lines are skipped; with no > line,
            // Prompt stays null.
            Response two = parse("ruid\r\n\r\nBP-1\r\n");
            Assert.Equal(new[] { "BP-1" }, two.Data);
            Assert.Null(two.Prompt);
            Response three = parse("ruid\r\nBP-1\r\n>\r\n");
            Assert.Equal(new[] { "BP-1" }, three.Data);
            Assert.Equal(">", three.Prompt);
        }

        [Fact]
        public void HidRecorderAnswersThroughItsDriverAndNothingWithoutIt()
        {
            string file = Path.Combine(Env.Data, "hid.device");
            // BPDevice reads the simulated HID recorder from the file this variable names; the
            // finally block clears the variable so later tests don't see it.
            Environment.SetEnvironmentVariable("HID_DEVICE", file);
            try
            {
                File.WriteAllText(file, "name=HID\\VID_04D8&PID_003F\\T1\nuid=BP-9\nrecord=R-7\nreadings=12\n");
                Assert.Equal("BP-9", BPDevice.GetUniqueID());
                Assert.Equal("R-7", BPDevice.GetRecordID());
                // ClearData returns 0 and rewrites the file's readings count to 0.
                Assert.Equal(0, BPDevice.ClearData());
                Assert.Contains("readings=0", File.ReadAllText(file));

                // Without the name line the recorder counts as absent: both IDs are null and
                // ClearData returns -1.
                File.WriteAllText(file, "uid=BP-9\n");
                Assert.Null(BPDevice.GetUniqueID());
                Assert.Null(BPDevice.GetRecordID());
                Assert.Equal(-1, BPDevice.ClearData());
            }
            finally
            {
                Environment.SetEnvironmentVariable("HID_DEVICE", null);
            }
        }
    }
}
