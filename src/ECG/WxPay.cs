/*
 * Payment dialog that shows a QR code for the pay URL of one patient's report. The "paid" button
 * asks the same URL with kind=check, and code 0 in the JSON Result means paid. The public
 * constructor fixes the report kind to "ecg", and the protected one lets a subclass pass another
 * kind.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using braderex.LogDAL;
using braderex.Models;
using Newtonsoft.Json;

namespace braderex.ECG
{
    /// <summary>
    /// 报告付费：扫码支付本报告，并查询支付结果
    /// </summary>
    public class WxPay : Form
    {
        string Pid;
        string Report;

        /// <summary>
        /// 动态心电报告付费
        /// </summary>
        public WxPay(string pid) : this(pid, "ecg")
        {
        }

        protected WxPay(string pid, string report)
        {
            Pid = pid;
            Report = report;
            InitializeComponent();
            pictureBox1.Image = QRCode.EcgPatientQR.QRImage(User.PayUrl + "?pid=" + Uri.EscapeDataString(pid) + "&report=" + report);
            // Logged with an empty name, because only the pid is known here.
            InsertLog.Insert_Hospital("", "支付", "报告未支付，打开支付：" + pid);
        }

        /// <summary>
        /// 查询本报告是否已支付
        /// </summary>
        public bool CheckPaid()
        {
            // Network and JSON errors are not caught here, so callers must handle them as
            // button1_Click does.
            Result r = JsonConvert.DeserializeObject<Result>(new HttpRequest().Get(User.PayUrl + "?kind=check&pid=" + Uri.EscapeDataString(Pid) + "&report=" + Report));
            label2.Text = r.code == 0 ? "支付成功，请关闭本窗口后重新打开报告。" : "尚未支付：" + r.msg;
            return r.code == 0;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                CheckPaid();
            }
            catch (Exception ex)
            {
                label2.Text = "查询失败：" + ex.Message;
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }

        private Label label1;
        private Label label2;
        private PictureBox pictureBox1;
        private Button button1;
        private Button button2;

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.pictureBox1 = new PictureBox();
            this.button1 = new Button();
            this.button2 = new Button();
            this.SuspendLayout();
            this.label1.Location = new Point(20, 15);
            this.label1.Size = new Size(300, 23);
            this.label1.Name = "label1";
            this.label1.Text = "本报告需付费后查看，请用微信扫码支付";
            this.pictureBox1.Location = new Point(45, 45);
            this.pictureBox1.Size = new Size(250, 250);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.Name = "pictureBox1";
            this.label2.Location = new Point(20, 300);
            this.label2.Size = new Size(300, 40);
            this.label2.Name = "label2";
            this.button1.Location = new Point(60, 345);
            this.button1.Size = new Size(100, 27);
            this.button1.Name = "button1";
            this.button1.Text = "我已支付";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button2.Location = new Point(180, 345);
            this.button2.Size = new Size(100, 27);
            this.button2.Name = "button2";
            this.button2.Text = "关闭";
            this.button2.Click += new EventHandler(this.button2_Click);
            this.ClientSize = new Size(340, 390);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "WxPay";
            this.Text = "报告付费";
            this.ResumeLayout(false);
        }
    }
}
