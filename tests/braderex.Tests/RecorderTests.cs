/*
 * Checks Holter recorder detection and reading against the simulated WMI device file and the stub
 * server. Env.Plug rewrites which USB recorder is present, and each call here reads that file
 * again. Reported counts the "model" entries in the server's holter.json, to tell how often a
 * connection was reported.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using braderex.ECGDAL;
using braderex.jdxd;
using Newtonsoft.Json.Linq;
using Xunit;

namespace braderex.Tests
{
    public class RecorderTests
    {
        public RecorderTests()
        {
            Env.Reset();
        }

        static int Reported()
        {
            return Regex.Matches(Env.ServerFile("holter.json"), "\"model\"").Count;
        }

        static Label Poll()
        {
            Label l = new Label();
            // Makes a new HolterDirver for each poll, so the once-per-connection rule is checked
            // across instances.
            new HolterDirver().HolterKind(ref l);
            return l;
        }

        [Theory]
        [InlineData("VID_0400&PID_C35D", "驱动-Flash100")]
        [InlineData("VID_05E3&PID_0751", "无驱-SD100")]
        [InlineData("VID_05E3&PID_0727", "无驱-SD200")]
        [InlineData("VID_AAAA&PID_8816", "无驱-SD100S")]
        public void HolterKindShowsTheModelAndReportsItOncePerConnection(string vidPid, string model)
        {
            Env.Plug(null);
            Label l = Poll();
            // When unplugged, the label shows the not-connected text on red.
            Assert.Equal("设备未连接", l.Text);
            Assert.Equal(System.Drawing.Color.Red, l.BackColor);

            int before = Reported();
            Env.Plug(vidPid);
            l = Poll();
            Assert.Equal(model, l.Text);
            Assert.Equal(System.Drawing.Color.Green, l.BackColor);
            // Polling again while still plugged must not report the connection a second time.
            Assert.Equal(model, Poll().Text);
            Assert.Equal(before + 1, Reported());

            Env.Plug(null);
            Poll();
            Env.Plug(vidPid);
            Poll();
            // Unplugging and plugging in again is a new connection and is reported once more.
            Assert.Equal(before + 2, Reported());
            Assert.Contains(model, Env.ServerFile("holter.json"));
        }

        [Fact]
        public void ReadXDWritesTheRecordingOnlyWithAFlash100()
        {
            string xd = User.Dir_Ecg + "T1_1.xd";
            // The stale file must be overwritten with exactly the bytes of the stub's flash100.xd.
            File.WriteAllText(xd, "stale");
            Env.Plug("VID_0400&PID_C35D");
            Assert.True(new ReadHolterDAL().ReadXD("T1_1"));
            Assert.Equal(File.ReadAllBytes(Path.Combine(Env.Repo, "stubs", "devices", "flash100.xd")), File.ReadAllBytes(xd));

            File.Delete(xd);
            Env.Plug(null);
            // With no recorder plugged, ReadXD returns false.
            Assert.False(new ReadHolterDAL().ReadXD("T1_1"));
        }

        [Fact]
        public void NoSDCardHereGivesNullAndZero()
        {
            Assert.Null(ReadNewHolter.GetSDHolterPath());
            Assert.Equal(0, ReadNewHolter.SDFileLength());
        }

        [Fact]
        public void ReciveDataReadsTheRecorderAndTheServerMarksItRead()
        {
            Env.Plug("VID_0400&PID_C35D");
            // Reading from a Flash100 writes P1001_1.xd and sets P1001's server status to 1.
            Assert.True(new ReciveData("P1001_1", "张三").ReadData());
            Assert.True(File.Exists(User.Dir_Ecg + "P1001_1.xd"));
            JArray rows = JArray.Parse(Env.ServerFile("patients.json"));
            Assert.Equal(1, (int)rows.First(p => (string)p["PID"] == "P1001")["Status"]);

            Env.Plug("VID_05E3&PID_0751");
            // ReadData fails both with an SD100 model plugged and with no recorder at all.
            Assert.False(new ReciveData("P2001_1", "吴九").ReadData());
            Env.Plug(null);
            Assert.False(new ReciveData("P2001_1", "吴九").ReadData());
        }
    }
}
