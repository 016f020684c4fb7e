using System;
using System.Drawing;
using System.Windows.Forms;
using braderex.ECGDAL;
using braderex.jdxd;
using braderex.Model.ECG;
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

        private void buttonAlliance_Click(object sender, EventArgs e)
        {
            new jtxd1_1().ShowDialog();
        }

        private void buttonEcgReport_Click(object sender, EventArgs e)
        {
            EcgPatientModel p = new EcgPatientModel { PID = textBoxPID.Text.Trim(), BH = textBoxBH.Text.Trim(), Name = textBoxName.Text.Trim(), StartTime = dateTimePickerStart.Value };
            new EcgFileDal().GetReportInfo(p);
        }

        private void buttonRegCode_Click(object sender, EventArgs e)
        {
            textBoxRegCode.Text = new SystemDAl().RegCode();
        }

        private Label labelDevice;
        private Timer timerDevice;
        private Button buttonAlliance;
        private GroupBox groupBoxEcg;
        private TextBox textBoxPID;
        private TextBox textBoxBH;
        private TextBox textBoxName;
        private DateTimePicker dateTimePickerStart;
        private Button buttonEcgReport;
        private Label labelTel;
        private Button buttonRegCode;
        private TextBox textBoxRegCode;

        private void InitializeComponent()
        {
            this.labelDevice = new Label();
            this.timerDevice = new Timer();
            this.buttonAlliance = new Button();
            this.groupBoxEcg = new GroupBox();
            this.textBoxPID = new TextBox();
            this.textBoxBH = new TextBox();
            this.textBoxName = new TextBox();
            this.dateTimePickerStart = new DateTimePicker();
            this.buttonEcgReport = new Button();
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
            this.buttonAlliance.Location = new Point(12, 50);
            this.buttonAlliance.Size = new Size(120, 27);
            this.buttonAlliance.Name = "buttonAlliance";
            this.buttonAlliance.Text = "医联体查询";
            this.buttonAlliance.Click += new EventHandler(this.buttonAlliance_Click);
            this.groupBoxEcg.Location = new Point(12, 90);
            this.groupBoxEcg.Size = new Size(330, 180);
            this.groupBoxEcg.Name = "groupBoxEcg";
            this.groupBoxEcg.Text = "动态心电";
            string[] ecgLabels = { "PID", "BH", "姓名", "开始时间" };
            Control[] ecgFields = { this.textBoxPID, this.textBoxBH, this.textBoxName, this.dateTimePickerStart };
            for (int i = 0; i < ecgFields.Length; i++)
            {
                this.groupBoxEcg.Controls.Add(new Label { Text = ecgLabels[i], Location = new Point(10, 27 + i * 30), Size = new Size(70, 23) });
                ecgFields[i].Location = new Point(85, 24 + i * 30);
                ecgFields[i].Size = new Size(230, 23);
                this.groupBoxEcg.Controls.Add(ecgFields[i]);
            }
            this.textBoxPID.Name = "textBoxPID";
            this.textBoxBH.Name = "textBoxBH";
            this.textBoxName.Name = "textBoxName";
            this.dateTimePickerStart.Name = "dateTimePickerStart";
            this.dateTimePickerStart.Format = DateTimePickerFormat.Custom;
            this.dateTimePickerStart.CustomFormat = "yyyy-MM-dd HH:mm";
            this.buttonEcgReport.Location = new Point(215, 144);
            this.buttonEcgReport.Size = new Size(100, 27);
            this.buttonEcgReport.Name = "buttonEcgReport";
            this.buttonEcgReport.Text = "查看报告";
            this.buttonEcgReport.Click += new EventHandler(this.buttonEcgReport_Click);
            this.groupBoxEcg.Controls.Add(this.buttonEcgReport);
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
            this.Controls.Add(this.buttonAlliance);
            this.Controls.Add(this.groupBoxEcg);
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
