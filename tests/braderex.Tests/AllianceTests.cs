/*
 * Drives the alliance ECG window jtxd1_1 against the stub server. Its private grid and button
 * handlers are invoked through reflection after Show, so the form acts as if clicked. Open picks
 * the first hospital, which fills the patient grid. The tests then check each row's status text
 * and action, a search with no match, and deleting from a sorted grid. Further tests cover zipping
 * and uploading recordings and the patient QR window. Effects on the server side are read back
 * from the stub's data files through Env.ServerFile.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using braderex.ECG;
using braderex.ECGDAL;
using braderex.jdxd;
using braderex.QRCode;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json.Linq;
using Xunit;

namespace braderex.Tests
{
    public class AllianceTests
    {
        public AllianceTests()
        {
            Env.Reset();
        }

        static T Find<T>(Form f, string name) where T : Control
        {
            // Searches child controls recursively; a missing name throws IndexOutOfRangeException.
            return (T)f.Controls.Find(name, true)[0];
        }

        static void Handler(Form f, string name, params object[] args)
        {
            // Calls a private instance handler by name with the given sender and event args, as a
            // click would.
            f.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, args);
        }

        /// <summary>The alliance window, opened, with the first hospital (示例社区卫生院) chosen.</summary>
        static jtxd1_1 Open()
        {
            jtxd1_1 f = new jtxd1_1();
            f.Show();
            // Clicking row 0 of the hospital grid chooses the first hospital and loads its
            // patients.
            Handler(f, "dataGridView2_CellClick", Find<DataGridView>(f, "dataGridView2"), new DataGridViewCellEventArgs(0, 0));
            return f;
        }

        static int RowOf(DataGridView g, string name)
        {
            // Gives the row's index in the grid's current order; First throws if no row has that
            // name.
            return g.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["Column2"].Value == name).Index;
        }

        [Fact]
        public void HospitalsThenPatientsWithStatusTextAndActions()
        {
            using (jtxd1_1 f = Open())
            {
                DataGridView hospitals = Find<DataGridView>(f, "dataGridView2");
                Assert.Equal(3, hospitals.Rows.Count);
                Assert.Equal("示例社区卫生院", f.HospitalName);

                DataGridView g = Find<DataGridView>(f, "dataGridView1");
                string[] names = g.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["Column2"].Value).ToArray();
                // 吴九 is a server patient who must not appear in the first hospital's list.
                Assert.DoesNotContain("吴九", names);
                Assert.Equal("查询结果：" + g.Rows.Count, Find<Label>(f, "label4").Text);
                // Each row's status code, as the server holds it now, shown as its text and action.
                var codes = JArray.Parse(Env.ServerFile("patients.json")).ToDictionary(p => (string)p["Name"], p => (int)p["Status"]);
                string[] text = { "未读取", "未上传", "上传完成", "正在分析中", "分析完成" };
                string[] action = { "读取数据", "上传数据", null, null, "下载报告" };
                // Status codes 0 to 4 index the two arrays; codes 2 and 3 have no action, so
                // Column0 must be null.
                foreach (DataGridViewRow row in g.Rows)
                {
                    int code = codes[(string)row.Cells["Column2"].Value];
                    Assert.Equal(text[code], row.Cells["Column6"].Value);
                    Assert.Equal(action[code], row.Cells["Column0"].Value);
                }
                // Makes sure the seed data holds a finished analysis, so the download action is
                // really checked.
                Assert.Contains(4, codes.Values);

                Find<TextBox>(f, "textBox1").Text = "无此人";
                // A name with no match empties the grid and sets the count label to 0, and the
                // window stays open.
                Handler(f, "button1_Click", null, EventArgs.Empty);
                Assert.Equal(0, g.Rows.Count);
                Assert.Equal("查询结果：0", Find<Label>(f, "label4").Text);
                Assert.True(f.Visible);
            }
        }

        [Fact]
        public void DeleteRemovesThePatientFromTheNextQuery()
        {
            using (jtxd1_1 f = Open())
            {
                DataGridView g = Find<DataGridView>(f, "dataGridView1");
                int before = g.Rows.Count;
                int column = g.Columns["Column28"].Index;
                // Sorted by a header, the grid's rows are no longer in the table's order.
                g.Sort(g.Columns["Column14"], ListSortDirection.Descending);
                Env.Dialogs(() => Handler(f, "dataGridView1_CellClick", g, new DataGridViewCellEventArgs(column, RowOf(g, "李四"))));
                Assert.Equal(before - 1, g.Rows.Count);
                // 李四's PID P1002 leaves the server list while P1001 stays, so only the clicked
                // patient was removed.
                Assert.DoesNotContain("P1002", Env.ServerFile("patients.json"));
                Assert.Contains("P1001", Env.ServerFile("patients.json"));
            }
        }

        [Fact]
        public void OutDataZipsTheRecordingAndReplacesAnEarlierZip()
        {
            string zip = User.Dir_Ecg + "王五.zip";
            File.WriteAllBytes(User.Dir_Ecg + "P1003_2.xd", new byte[100]);
            Env.Dialogs(() => new EcgFileDal().OutData("王五", "P1003_2"));
            File.WriteAllBytes(User.Dir_Ecg + "P1003_2.xd", new byte[300]);
            // Exporting again after the file grew must replace the zip: one entry, 300 bytes.
            Env.Dialogs(() => new EcgFileDal().OutData("王五", "P1003_2"));
            using (ZipFile z = new ZipFile(zip))
            {
                Assert.Equal(1, z.Count);
                Assert.Equal("P1003_2.xd", z[0].Name);
                Assert.Equal(300, z[0].Size);
            }

            // With no recording a dialog is shown and no zip is created.
            Assert.NotEmpty(Env.Dialogs(() => new EcgFileDal().OutData("无数据", "P9999_1")));
            Assert.False(File.Exists(User.Dir_Ecg + "无数据.zip"));
        }

        [Fact]
        public void UploadFileSendsTheRecordingAndTheStatusBecomesUploaded()
        {
            // 200000 bytes of a repeating 0–255 pattern, so a cut-short or reordered upload would
            // not compare equal.
            byte[] data = Enumerable.Range(0, 200000).Select(i => (byte)i).ToArray();
            File.WriteAllBytes(User.Dir_Ecg + "P2001_1.xd", data);
            Assert.True(new UploadFile("P2001", "1", "吴九").Upload());
            Assert.Equal(data, File.ReadAllBytes(Path.Combine(Env.Data, "uploads", "P2001_1.xd")));
            // After upload the server holds the file under uploads, and the patient's status is 2.
            Assert.Equal(2, (int)JArray.Parse(Env.ServerFile("patients.json")).First(p => (string)p["PID"] == "P2001")["Status"]);

            // There is no P2001_9.xd file, so this upload fails; P9999 has a file but is unknown
            // to the server, and fails too.
            Assert.False(new UploadFile("P2001", "9", "吴九").Upload());
            File.WriteAllBytes(User.Dir_Ecg + "P9999_1.xd", data);
            Assert.False(new UploadFile("P9999", "1", "无此人").Upload());
        }

        [Fact]
        public void PatientQRShowsTheCodeWithNameAndHospital()
        {
            using (EcgPatientQR f = new EcgPatientQR("孙七", "P1005", "示例社区卫生院"))
            {
                Assert.Equal("姓名：孙七", Find<Label>(f, "label1").Text);
                Assert.Equal("医院：示例社区卫生院", Find<Label>(f, "label2").Text);
                // Checks that a QR image wider than 100 pixels was drawn.
                Assert.True(Find<PictureBox>(f, "pictureBox1").Image.Width > 100);
            }
        }
    }
}
