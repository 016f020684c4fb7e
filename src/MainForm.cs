/*
 * Main window that starts each function. A one-second timer refreshes the device label. The ECG
 * group's PID and name fields feed both the ECG report lookup and the blood-pressure read. ReadAbp
 * finds the serial device, opens it, reads through ABPSeri, closes it, reloads the JSON file that
 * ABPMsgDeal saved, draws three report pages and saves them as PNGs. The read button then shows
 * those pages in tabs, and the HID button reads or clears a HID blood-pressure meter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using braderex.ABPDAL;
using braderex.Model.ABP;
using Newtonsoft.Json;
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
            // Ticks every 1000 ms. Each tick lets HolterDirver update labelDevice through the ref
            // parameter.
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

        private void buttonAbpReset_Click(object sender, EventArgs e)
        {
            ABPSeri.abpRead();
        }

        /// <summary>
        /// 从串口血压计读取病人的血压数据，生成三页报告图片（abp\PID-1.png 至 -3.png），返回图片
        /// </summary>
        public List<Image> ReadAbp(string pid, string name)
        {
            List<Image> pages = new List<Image>();
            // Each failed check only sets labelAbp and falls through to return an empty list,
            // which the caller treats as the error signal.
            string usbPort = FindABPUSB.findABPUSB();
            if (string.IsNullOrEmpty(usbPort))
                labelAbp.Text = "请连接血压设备！";
            else if (!ABPSeri.CheckSerialExist(usbPort))
                labelAbp.Text = "请检查血压驱动是否正确安装！";
            else if (!ABPSeri.serialPort_Open())
                labelAbp.Text = "打开血压设备失败！";
            else
            {
                labelAbp.Text = ABPSeri.conABP(pid);
                // Closed before the success check, so the port is released on both paths.
                ABPSeri.serialPort_Close();
                // This prefix is the one ABPMsgDeal.MsgDeal returns on success.
                if (!labelAbp.Text.StartsWith("读取成功"))
                    return pages;
                // The readings come back from the file MsgDeal wrote, not from the read call.
                List<Abp_DataModel> list = JsonConvert.DeserializeObject<List<Abp_DataModel>>(File.ReadAllText(User.Dir_Abp + pid));
                // A frame with zero measurements passes MsgDeal and is caught here.
                if (list.Count == 0)
                {
                    labelAbp.Text = "血压计中没有测量数据。";
                    return pages;
                }
                Abp_PatientModel p = new Abp_PatientModel { Name = name, RegName = User.RegName };
                // The form's Graphics is lent to the three drawing calls and disposed after them.
                using (Graphics g = CreateGraphics())
                {
                    pages.Add(new AbpReportDAL().ReportPaintImg(p, list, g));
                    pages.Add(new AbpReportDAL().ReportTrendChartImg(p, list, g));
                    pages.Add(new AbpReportDAL().ReportTablePaintImg(p, list, g));
                }
                // Saved as pid-1.png to pid-3.png, replacing earlier files. The images stay open
                // because the caller displays them.
                for (int i = 0; i < pages.Count; i++)
                    using (FileStream fs = File.Create(User.Dir_Abp + pid + "-" + (i + 1) + ".png"))
                        pages[i].Save(fs, ImageFormat.Png);
            }
            return pages;
        }

        private void buttonAbpRead_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            List<Image> pages = ReadAbp(textBoxPID.Text.Trim(), textBoxName.Text.Trim());
            Cursor = Cursors.Default;
            // An empty list means failure, and labelAbp holds the reason.
            if (pages.Count == 0)
            {
                MessageBox.Show(labelAbp.Text, "错误");
                return;
            }
            Form view = new Form { Text = "动态血压报告", ClientSize = new Size(880, 900), StartPosition = FormStartPosition.CenterScreen };
            TabControl tabs = new TabControl { Dock = DockStyle.Fill };
            // Indexed by page position, matching the three pages ReadAbp draws.
            string[] titles = { "血压报告", "趋势图", "数据表" };
            for (int i = 0; i < pages.Count; i++)
            {
                TabPage tab = new TabPage(titles[i]) { AutoScroll = true };
                tab.Controls.Add(new PictureBox { Image = pages[i], SizeMode = PictureBoxSizeMode.AutoSize });
                tabs.TabPages.Add(tab);
            }
            view.Controls.Add(tabs);
            view.ShowDialog();
        }

        private void buttonHid_Click(object sender, EventArgs e)
        {
            string uid = BPDevice.GetUniqueID();
            // Null means no HID meter was found.
            if (uid == null)
            {
                labelAbp.Text = "未找到HID血压计";
                return;
            }
            labelAbp.Text = "唯一码：" + uid + "  记录号：" + BPDevice.GetRecordID();
            if (MessageBox.Show("是否清除血压计中的数据？", "HID 血压计", MessageBoxButtons.YesNo) == DialogResult.Yes)
                labelAbp.Text += BPDevice.ClearData() == 0 ? "  数据已清除" : "  清除失败";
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
        private GroupBox groupBoxAbp;
        private Button buttonAbpReset;
        private Button buttonAbpRead;
        private Button buttonHid;
        private Label labelAbp;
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
            this.groupBoxAbp = new GroupBox();
            this.buttonAbpReset = new Button();
            this.buttonAbpRead = new Button();
            this.buttonHid = new Button();
            this.labelAbp = new Label();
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
            this.groupBoxAbp.Location = new Point(358, 90);
            this.groupBoxAbp.Size = new Size(330, 180);
            this.groupBoxAbp.Name = "groupBoxAbp";
            this.groupBoxAbp.Text = "动态血压";
            Button[] abpButtons = { this.buttonAbpReset, this.buttonAbpRead, this.buttonHid };
            string[] abpTexts = { "血压计复位", "读取血压", "HID 血压计" };
            EventHandler[] abpClicks = { this.buttonAbpReset_Click, this.buttonAbpRead_Click, this.buttonHid_Click };
            for (int i = 0; i < abpButtons.Length; i++)
            {
                abpButtons[i].Location = new Point(10 + i * 105, 24);
                abpButtons[i].Size = new Size(100, 27);
                abpButtons[i].Name = "buttonAbp" + i;
                abpButtons[i].Text = abpTexts[i];
                abpButtons[i].Click += abpClicks[i];
                this.groupBoxAbp.Controls.Add(abpButtons[i]);
            }
            this.labelAbp.Location = new Point(10, 60);
            this.labelAbp.Size = new Size(310, 110);
            this.labelAbp.Name = "labelAbp";
            this.labelAbp.Text = "读取血压使用“动态心电”中的PID与姓名。";
            this.groupBoxAbp.Controls.Add(this.labelAbp);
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
            this.Controls.Add(this.groupBoxAbp);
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
