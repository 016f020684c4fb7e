/*
 * Dialog showing a patient's name, the hospital and a QR code that encodes the report address.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using QRCoder;

namespace braderex.QRCode
{
    /// <summary>
    /// 病人二维码：扫码查看电子报告
    /// </summary>
    public class EcgPatientQR : Form
    {
        public EcgPatientQR(string name, string pid, string regName)
        {
            InitializeComponent();
            label1.Text = "姓名：" + name;
            label2.Text = "医院：" + regName;
            // pid is appended directly to User.EcgQRUrl, with no separator added.
            pictureBox1.Image = QRImage(User.EcgQRUrl + pid);
        }

        /// <summary>
        /// 文本的二维码图片
        /// </summary>
        public static Image QRImage(string text)
        {
            using (QRCodeGenerator gen = new QRCodeGenerator())
            using (QRCodeData data = gen.CreateQrCode(text, QRCodeGenerator.ECCLevel.Q))
                return Image.FromStream(new MemoryStream(new PngByteQRCode(data).GetGraphic(6)));
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private Label label1;
        private Label label2;
        private PictureBox pictureBox1;
        private Button button1;

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.pictureBox1 = new PictureBox();
            this.button1 = new Button();
            this.SuspendLayout();
            this.pictureBox1.Location = new Point(25, 15);
            this.pictureBox1.Size = new Size(250, 250);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.Name = "pictureBox1";
            this.label1.Location = new Point(25, 275);
            this.label1.Size = new Size(250, 23);
            this.label1.Name = "label1";
            this.label2.Location = new Point(25, 300);
            this.label2.Size = new Size(250, 23);
            this.label2.Name = "label2";
            this.button1.Location = new Point(195, 330);
            this.button1.Size = new Size(80, 27);
            this.button1.Name = "button1";
            this.button1.Text = "关闭";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.ClientSize = new Size(300, 370);
            this.Controls.Add(this.button1);
            this.CancelButton = this.button1;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "EcgPatientQR";
            this.Text = "病人二维码";
            this.ResumeLayout(false);
        }
    }
}
