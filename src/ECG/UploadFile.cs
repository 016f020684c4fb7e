/*
 * Dialog that uploads a patient's ECG data file as the raw body of a POST. The progress bar moves
 * as chunks are written. The server's JSON reply is read as a Result, where code 0 means success.
 * Missing files, exceptions and server replies all end in one label message and one log entry, and
 * Upload's return value tells callers whether it worked.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using braderex.LogDAL;
using braderex.Models;
using Newtonsoft.Json;

namespace braderex.ECG
{
    /// <summary>
    /// 上传动态心电数据 ecg\PID_BH.xd
    /// </summary>
    public class UploadFile : Form
    {
        string Pid;
        string Bh;
        string PatientName;

        public UploadFile(string pid, string bh, string name)
        {
            Pid = pid;
            Bh = bh;
            PatientName = name;
            InitializeComponent();
            label1.Text = "病人：" + name + "    文件：" + pid + "_" + bh + ".xd";
        }

        /// <summary>
        /// 上传数据，显示进度与结果
        /// </summary>
        public bool Upload()
        {
            // Same name as the one shown in label1.
            string file = User.Dir_Ecg + Pid + "_" + Bh + ".xd";
            if (!File.Exists(file))
            {
                label2.Text = "上传失败：没有找到数据文件 " + Pid + "_" + Bh + ".xd，请先读取数据。";
                InsertLog.Insert_Hospital(PatientName, "动态心电", label2.Text);
                return false;
            }
            Result r;
            try
            {
                byte[] data = File.ReadAllBytes(file);
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(User.EcgFileUploadUrl + "?code=" + User.Code + "&pid=" + Uri.EscapeDataString(Pid) + "&bh=" + Uri.EscapeDataString(Bh));
                req.Method = "POST";
                req.ContentType = "application/octet-stream";
                // The declared length must equal the bytes written below, or the request fails.
                req.ContentLength = data.Length;
                using (Stream s = req.GetRequestStream())
                {
                    // The file is written in 64 KiB chunks so the bar can update between writes. A
                    // 150000-byte file takes writes of 65536, 65536 and 18928 bytes and shows 43,
                    // 87 and 100. An empty file skips the loop, so nothing divides by zero.
                    for (int sent = 0; sent < data.Length; sent += 65536)
                    {
                        s.Write(data, sent, Math.Min(65536, data.Length - sent));
                        // The 100L keeps the product in long, since 100 times a length above about
                        // 21 MB exceeds int.
                        progressBar1.Value = (int)(100L * Math.Min(data.Length, sent + 65536) / data.Length);
                        // Repaints now, because the UI thread is busy in this loop and cannot
                        // paint on its own.
                        progressBar1.Refresh();
                    }
                }
                using (WebResponse resp = req.GetResponse())
                using (StreamReader reader = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
                    r = JsonConvert.DeserializeObject<Result>(reader.ReadToEnd());
            }
            catch (Exception ex)
            {
                // Any failure becomes code 101 with its message, so it takes the same reporting
                // path as a server error.
                r = new Result { code = 101, msg = ex.Message };
            }
            label2.Text = r.code == 0 ? "上传完成。" : "上传失败：" + r.msg;
            InsertLog.Insert_Hospital(PatientName, "动态心电", label2.Text);
            return r.code == 0;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            // Disabling the button prevents a second click from starting another upload while this
            // one blocks.
            button1.Enabled = false;
            Upload();
            button1.Enabled = true;
            Cursor = Cursors.Default;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }

        private Label label1;
        private Label label2;
        private ProgressBar progressBar1;
        private Button button1;
        private Button button2;

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.progressBar1 = new ProgressBar();
            this.button1 = new Button();
            this.button2 = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 20);
            this.label1.Name = "label1";
            this.progressBar1.Location = new Point(20, 50);
            this.progressBar1.Size = new Size(400, 23);
            this.progressBar1.Name = "progressBar1";
            this.label2.Location = new Point(20, 85);
            this.label2.Size = new Size(400, 40);
            this.label2.Name = "label2";
            this.button1.Location = new Point(250, 130);
            this.button1.Size = new Size(80, 27);
            this.button1.Name = "button1";
            this.button1.Text = "上传";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button2.Location = new Point(340, 130);
            this.button2.Size = new Size(80, 27);
            this.button2.Name = "button2";
            this.button2.Text = "关闭";
            this.button2.Click += new EventHandler(this.button2_Click);
            this.ClientSize = new Size(440, 175);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "UploadFile";
            this.Text = "上传数据";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
