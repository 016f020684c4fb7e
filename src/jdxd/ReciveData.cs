/*
 * Dialog that puts a recorder's data into User.Dir_Ecg as PidBh.xd, then tells the server and logs
 * the outcome. The read path depends on what Hard.WhoUsbDevice returns.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using braderex.ECGDAL;
using braderex.LogDAL;
using braderex.Models;
using braderex.v1;

namespace braderex.jdxd
{
    /// <summary>
    /// 读取记录仪数据到 ecg\PID_BH.xd
    /// </summary>
    public class ReciveData : Form
    {
        /// <summary>
        /// Serves both as the file name stem and as the id sent to the server.
        /// </summary>
        string PidBh;
        string PatientName;

        public ReciveData(string pidBh, string name)
        {
            PidBh = pidBh;
            PatientName = name;
            InitializeComponent();
            label1.Text = "病人：" + name + "    编号：" + pidBh;
        }

        /// <summary>
        /// 读取已连接的记录仪，成功后通知服务器数据已读取
        /// </summary>
        public bool ReadData()
        {
            string file = User.Dir_Ecg + PidBh + ".xd";
            bool ok = false;
            // 0 means nothing to read; 1 hands reading to ReadHolterDAL; any other value copies
            // the file found on the SD card, overwriting an earlier one.
            switch (Hard.WhoUsbDevice())
            {
                case 0:
                    label2.Text = "设备未连接，请连接记录仪后再读取。";
                    break;
                case 1:
                    ok = new ReadHolterDAL().ReadXD(PidBh);
                    label2.Text = ok ? "" : "读取失败，请检查记录仪。";
                    break;
                default:
                    string path = ReadNewHolter.GetSDHolterPath();
                    if (string.IsNullOrEmpty(path))
                    {
                        label2.Text = "未找到SD卡数据，请插入记录仪的SD卡。";
                        break;
                    }
                    File.Copy(path, file, true);
                    ok = true;
                    break;
            }
            if (ok)
            {
                Result r = RequestDAL.GetResult("ecg", "3", PidBh);
                // Size is shown in whole kilobytes by integer division, so 1500 bytes shows as
                // 1KB; FileInfo.Length throws if the file is absent, and the button handler
                // catches that.
                label2.Text = "读取完成，数据大小：" + new FileInfo(file).Length / 1024 + "KB" + (r.code == 0 ? "" : "，通知服务器失败：" + r.msg);
            }
            // Logged on every normal return, success or not, with the status text as detail.
            InsertLog.Insert_Hospital(PatientName, "动态心电", "读取数据：" + label2.Text);
            return ok;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            // Disabled during the read so a second click cannot start another; re-enabled
            // afterwards because the catch swallows errors.
            button1.Enabled = false;
            try
            {
                ReadData();
            }
            catch (Exception ex)
            {
                label2.Text = "读取失败：" + ex.Message;
            }
            button1.Enabled = true;
            Cursor = Cursors.Default;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }

        private Label label1;
        private Label label2;
        private Button button1;
        private Button button2;

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.button1 = new Button();
            this.button2 = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 20);
            this.label1.Name = "label1";
            this.label2.Location = new Point(20, 55);
            this.label2.Size = new Size(400, 60);
            this.label2.Name = "label2";
            this.label2.Text = "请连接记录仪，点击“读取”。";
            this.button1.Location = new Point(250, 125);
            this.button1.Size = new Size(80, 27);
            this.button1.Name = "button1";
            this.button1.Text = "读取";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button2.Location = new Point(340, 125);
            this.button2.Size = new Size(80, 27);
            this.button2.Name = "button2";
            this.button2.Text = "关闭";
            this.button2.Click += new EventHandler(this.button2_Click);
            this.ClientSize = new Size(440, 170);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "ReciveData";
            this.Text = "读取数据";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
