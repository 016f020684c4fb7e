using System;
using System.Drawing;
using System.Windows.Forms;
using braderex.ECGDAL;
using braderex.SystemDAL;

namespace braderex
{
    /// <summary>
    /// 主窗口：启动各项功能
    /// </summary>
    public class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();
            labelTel.Text = User.Tel;
            timerDevice.Start();
        }

        private void timerDevice_Tick(object sender, EventArgs e)
        {
            new HolterDirver().HolterKind(ref labelDevice);
        }

        private void buttonRegCode_Click(object sender, EventArgs e)
        {
            textBoxRegCode.Text = new SystemDAl().RegCode();
        }

        private Label labelDevice;
        private Timer timerDevice;
        private Label labelTel;
        private Button buttonRegCode;
        private TextBox textBoxRegCode;

        private void InitializeComponent()
        {
            this.labelDevice = new Label();
            this.timerDevice = new Timer();
            this.labelTel = new Label();
            this.buttonRegCode = new Button();
            this.textBoxRegCode = new TextBox();
            this.SuspendLayout();
            this.labelDevice.Location = new Point(12, 12);
            this.labelDevice.Size = new Size(160, 23);
            this.labelDevice.ForeColor = Color.White;
            this.labelDevice.TextAlign = ContentAlignment.MiddleCenter;
            this.labelDevice.Name = "labelDevice";
            this.timerDevice.Interval = 1000;
            this.timerDevice.Tick += new EventHandler(this.timerDevice_Tick);
            this.labelTel.AutoSize = true;
            this.labelTel.Location = new Point(12, 440);
            this.labelTel.Name = "labelTel";
            this.buttonRegCode.Location = new Point(12, 400);
            this.buttonRegCode.Size = new Size(90, 27);
            this.buttonRegCode.Name = "buttonRegCode";
            this.buttonRegCode.Text = "机器码";
            this.buttonRegCode.Click += new EventHandler(this.buttonRegCode_Click);
            this.textBoxRegCode.Location = new Point(110, 402);
            this.textBoxRegCode.ReadOnly = true;
            this.textBoxRegCode.Size = new Size(560, 23);
            this.textBoxRegCode.Name = "textBoxRegCode";
            this.ClientSize = new Size(700, 470);
            this.Controls.Add(this.labelDevice);
            this.Controls.Add(this.labelTel);
            this.Controls.Add(this.buttonRegCode);
            this.Controls.Add(this.textBoxRegCode);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "MainForm";
            this.Text = "braderex";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
