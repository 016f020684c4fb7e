/*
 * Checks the small helpers against the stub server and a fresh working folder. Covered are
 * registry keys and text files, the JSON POST wrapper, border and rounded-corner drawing on
 * controls, and the upgrade check. Each test runs Env.Reset first, so a changed Api1 in one test
 * does not carry into the next.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using braderex.Models;
using braderex.SystemDAL;
using braderex.v1;
using Newtonsoft.Json;
using Xunit;

namespace braderex.Tests
{
    public class HelperTests
    {
        public HelperTests()
        {
            Env.Reset();
        }

        [Fact]
        public void RegistryAndFilesKeepWhatIsWritten()
        {
            string name = "Key" + Guid.NewGuid().ToString("N");
            Assert.Null(RegeditHandle.Read_RegKeyValue(name));
            // A second Create_RegKey still returns true, but the first value is the one kept.
            Assert.True(RegeditHandle.Create_RegKey(name, "v1"));
            Assert.True(RegeditHandle.Create_RegKey(name, "v2"));
            Assert.Equal("v1", RegeditHandle.Read_RegKeyValue(name));

            Assert.True(FileHandle.FileWrite("notes", "a.txt", "文本"));
            // FileWrite ends the text with a line break, which ReadFile returns with it.
            Assert.Equal("文本" + Environment.NewLine, FileHandle.ReadFile("notes", "a.txt"));
        }

        [Fact]
        public void PostResultGivesTheServerReplyOrCode2()
        {
            Result r = RequestDAL.PostResult("system", "{\"a\":1}");
            Assert.Equal(1, r.code);
            // FreePort releases the port it found, so nothing listens there and the request fails;
            // PostResult turns the failure into code 2 with a message.
            User.Api1 = "http://127.0.0.1:" + Env.FreePort() + "/";
            r = RequestDAL.PostResult("system", "{}");
            Assert.Equal(2, r.code);
            Assert.NotEmpty(r.msg);
        }

        [Fact]
        public void WindowsControlDrawsBordersAndRoundsButtons()
        {
            using (Bitmap b = new Bitmap(200, 100))
            using (Graphics g = Graphics.FromImage(b))
            using (GroupBox box = new GroupBox { Text = "组", Size = new Size(200, 100), BackColor = Color.White })
            using (Panel panel = new Panel { Size = new Size(200, 100) })
            {
                Button button = new Button { Size = new Size(80, 30) };
                WindowsControl.GroupBoxBorder(box, new PaintEventArgs(g, new Rectangle(0, 0, 200, 100)));
                // Pixel (1, 50) lies on the group box's left border line.
                Assert.Equal(Color.Black.ToArgb(), b.GetPixel(1, 50).ToArgb());
                WindowsControl.PanelBorder(panel, new PaintEventArgs(g, panel.ClientRectangle));
                Assert.Equal(Color.FromArgb(40, 147, 201).ToArgb(), b.GetPixel(100, 0).ToArgb());
                new WindowsControl().Button_YuanJiao(ref button);
                // The corner pixel is cut away by the rounded region, while the centre stays
                // inside.
                Assert.False(button.Region.IsVisible(0, 0));
                Assert.True(button.Region.IsVisible(40, 15));
                WindowsControl.WindowsMove(box.Handle);
            }
        }

        [Fact]
        public void StartUpgradeListsTheFilesAndStaysWhenNoUpgradeIsServed()
        {
            User.Ver = "braderex-1.0.1.zip";
            // No upgrade is served, so one message box shows and no upgrade.exe is written. The
            // file list is still saved to the cache, led by the version name, with braderex.exe
            // second to last.
            var shown = Env.Dialogs(() => Upgrade.StartUpgrade());
            Assert.Equal(new[] { "MessageBox:" }, shown);
            var files = JsonConvert.DeserializeObject<string[]>(File.ReadAllText(User.Dir_Cache + "upgrade"));
            Assert.Equal("braderex-1.0.1.zip", files[0]);
            Assert.Contains("hidlib.dll", files);
            Assert.Equal("braderex.exe", files[files.Length - 2]);
            Assert.False(File.Exists(User.rootdir + "\\upgrade.exe"));
        }
    }
}
