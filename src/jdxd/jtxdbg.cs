/*
 * Shows a standard ECG report page by page, prints it, exports it as PNG files and changes its
 * date. The constructor loads the report settings and the report for one pid. PaintPage serves the
 * on-screen panel, PrintPages builds one action per printed page, and ExportImages renders the
 * same sequence to images. All three choose English or Chinese painters from the En setting.
 * SetDate replaces the shared report r, so later painting, printing and exports use the new date.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using braderex.ECGDAL;
using braderex.LogDAL;
using braderex.Model.ECG;

namespace braderex.jdxd
{
    /// <summary>
    /// 常规心电报告：显示、打印、导出图片、修改报告日期
    /// </summary>
    public class jtxdbg : Form
    {
        string Pid;
        /// <summary>
        /// Replaced by SetDate; every paint, print and export path reads it at call time.
        /// </summary>
        ReportModel r;
        EcgPatientModel p;
        ReportSetModel rs;
        PaintReport pr = new PaintReport();
        /// <summary>
        /// Index of the next page to print, advanced by the PrintPage handler.
        /// </summary>
        int printPage;

        public jtxdbg(string pid)
        {
            Pid = pid;
            InitializeComponent();
            rs = new EcgFileDal().GetReportSet();
            r = new EcgFileDal().ReadJtReport(pid);
            p = new EcgPatientModel { PID = pid, RegName = User.RegName };
            // Without dtxd the name stays empty, StartTime keeps its default and the picker keeps
            // its initial value.
            if (r.dtxd != null)
            {
                p.Name = r.dtxd.Xm;
                DateTime d;
                if (DateTime.TryParse(r.dtxd.Jlrq, out d))
                {
                    p.StartTime = d;
                    dateTimePicker1.Value = d;
                }
            }
            // Set after r is loaded because the change event sizes the panel from PageHeight,
            // which reads r.
            comboBox1.SelectedIndex = 0;
        }

        /// <summary>
        /// 第几页的高度：片段页每页1130
        /// </summary>
        int PageHeight(int page)
        {
            // Each event fragment takes one 1130-high band, plus a 50 margin: 3 fragments give
            // 3×1130+50 = 3440, and none give the 1150 minimum.
            if (page == 2 && r.xdpd != null)
                return Math.Max(1150, r.xdpd.Count * 1130 + 50);
            // ST-T fragments take one band per full group of twelve: 25 give 2×1130+50 = 2310, and
            // the last entry drops out.
            if (page == 3 && r.xdccpd != null)
                return Math.Max(1150, r.xdccpd.Count / 12 * 1130 + 50);
            return 1150;
        }

        /// <summary>
        /// 在屏幕上绘制一页，中文或英文由报告设置决定
        /// </summary>
        public void PaintPage(int page, Graphics g)
        {
            // Indexes follow comboBox1's five items; other values paint nothing.
            switch (page)
            {
                case 0:
                    if (rs.En) pr.EN_ReportPaint(r, p, rs.Header, g); else pr.ReportPaint(r, p, g);
                    break;
                case 1:
                    if (rs.En) pr.EN_PaintxXlsctjb(r, p, rs.Header, g); else pr.PaintxXlsctjb(r, p, rs.Header, g);
                    break;
                case 2:
                    if (rs.En) pr.EN_PaintXdpd(r, p, rs.Header, g, 1); else pr.PaintXdpd(r, p, rs.Header, g, 1);
                    break;
                case 3:
                    if (rs.En) pr.EN_PaintXdccpd(r, p, rs.Header, g, 1); else pr.PaintXdccpd(r, p, rs.Header, g, 1);
                    break;
                case 4:
                    if (rs.En) pr.EN_PaintXlby(r, p, rs.Header, g, 1); else pr.PaintXlby(r, p, rs.Header, g, 1);
                    break;
            }
        }

        /// <summary>
        /// 打印的各页
        /// </summary>
        public List<Action<Graphics>> PrintPages()
        {
            // Printed order: main page, arrhythmia statistics, one page per event fragment, one
            // per twelve ST-T fragments, then heart rate variability.
            List<Action<Graphics>> pages = new List<Action<Graphics>>();
            pages.Add(g => PaintPage(0, g));
            pages.Add(g => PaintPage(1, g));
            for (int i = 0; r.xdpd != null && i < r.xdpd.Count; i++)
            {
                // Copies i because every lambda would otherwise share the single loop variable and
                // see its final value when printing runs.
                int n = i;
                pages.Add(g => { if (rs.En) pr.EN_PrintXdpd(r, p, rs.Header, g, 1, n); else pr.PrintXdpd(r, p, rs.Header, g, 1, n); });
            }
            for (int i = 0; r.xdccpd != null && i < r.xdccpd.Count / 12; i++)
            {
                int n = i;
                pages.Add(g => { if (rs.En) pr.EN_PrintXdccpd(r, p, rs.Header, g, 1, n); else pr.PrintXdccpd(r, p, rs.Header, g, 1, n); });
            }
            pages.Add(g => PaintPage(4, g));
            return pages;
        }

        /// <summary>
        /// 导出各页图片到 document\PID\，返回文件列表
        /// </summary>
        public List<string> ExportImages()
        {
            string dir = User.Dir_Document + Pid + "\\";
            // Creates the folder if needed; File.Create below overwrites files with the same
            // names.
            Directory.CreateDirectory(dir);
            List<Image> images = new List<Image>();
            // The form's Graphics is passed to every image builder and disposed once all pages are
            // rendered.
            using (Graphics g = CreateGraphics())
            {
                images.Add(rs.En ? pr.EN_ReportImg(r, p, rs.Header, g) : pr.ReportImg(r, p, rs.Header, g));
                images.Add(rs.En ? pr.EN_XlscImg(r, p, rs.Header, g) : pr.XlscImg(r, p, rs.Header, g));
                for (int n = 0; r.xdpd != null && n < r.xdpd.Count; n++)
                    images.Add(rs.En ? pr.EN_XdpdImg(r, p, rs.Header, g, 3, n) : pr.XdpdImg(r, p, rs.Header, g, 3, n));
                for (int n = 0; r.xdccpd != null && n < r.xdccpd.Count / 12; n++)
                    images.Add(rs.En ? pr.EN_XdccpdImg(r, p, rs.Header, g, 3, n) : pr.XdccpdImg(r, p, rs.Header, g, 3, n));
                images.Add(rs.En ? pr.EN_XlbyImg(r, p, rs.Header, g, 3) : pr.XlbyImg(r, p, rs.Header, g, 3));
            }
            List<string> files = new List<string>();
            for (int i = 0; i < images.Count; i++)
            {
                // Numbered from 1 in page order, so pid-1.png is the main page.
                string file = dir + Pid + "-" + (i + 1) + ".png";
                using (FileStream fs = File.Create(file))
                    images[i].Save(fs, ImageFormat.Png);
                // Each image is disposed right after saving, since the list is not returned.
                images[i].Dispose();
                files.Add(file);
            }
            InsertLog.Insert_Hospital(p.Name, "常规心电", "导出报告图片" + files.Count + "张");
            return files;
        }

        /// <summary>
        /// 修改报告日期，结论中的时间随之移动
        /// </summary>
        public void SetDate(DateTime dt)
        {
            // The result of EcgReportSet.report replaces r before the date text is written into
            // it.
            r = EcgReportSet.report(dt, r);
            r.dtxd.Jlrq = dt.ToString("yyyy年MM月dd日");
            // Keeps the time of day and takes the new date, so a start at 08:30 stays 08:30 on the
            // chosen day.
            p.StartTime = dt.Date + p.StartTime.TimeOfDay;
            panel2.Invalidate();
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Growing panel2 lets panel1's scroll bars reach the whole page.
            panel2.Size = new Size(860, PageHeight(comboBox1.SelectedIndex));
            panel2.Invalidate();
        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(Color.White);
            PaintPage(comboBox1.SelectedIndex, e.Graphics);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            SetDate(dateTimePicker1.Value);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            PrintDocument doc = new PrintDocument();
            List<Action<Graphics>> pages = PrintPages();
            // Reset so each print run starts at the first page; HasMorePages turns false once the
            // last action has run.
            printPage = 0;
            doc.PrintPage += (s, a) =>
            {
                pages[printPage++](a.Graphics);
                a.HasMorePages = printPage < pages.Count;
            };
            try
            {
                // The preview asks the document for its pages; failures from printing are shown in
                // a message box rather than thrown.
                new PrintPreviewDialog { Document = doc, Width = 900, Height = 900 }.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show("打印失败：" + ex.Message);
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // Lists each written file on its own line.
                MessageBox.Show("导出完成：" + string.Join("\r\n", ExportImages()));
            }
            catch (Exception ex)
            {
                MessageBox.Show("导出失败：" + ex.Message);
            }
            Cursor = Cursors.Default;
        }

        private ComboBox comboBox1;
        private DateTimePicker dateTimePicker1;
        private Button button1;
        private Button button2;
        private Button button3;
        private Panel panel1;
        private Panel panel2;

        private void InitializeComponent()
        {
            this.comboBox1 = new ComboBox();
            this.dateTimePicker1 = new DateTimePicker();
            this.button1 = new Button();
            this.button2 = new Button();
            this.button3 = new Button();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.SuspendLayout();
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.Items.AddRange(new object[] { "主报告", "心律失常统计", "心电事件片段", "ST-T片段", "心率变异" });
            this.comboBox1.Location = new Point(12, 10);
            this.comboBox1.Size = new Size(140, 23);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.SelectedIndexChanged += new EventHandler(this.comboBox1_SelectedIndexChanged);
            this.dateTimePicker1.Format = DateTimePickerFormat.Custom;
            this.dateTimePicker1.CustomFormat = "yyyy-MM-dd";
            this.dateTimePicker1.Location = new Point(170, 10);
            this.dateTimePicker1.Size = new Size(120, 23);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.button1.Location = new Point(296, 8);
            this.button1.Size = new Size(90, 27);
            this.button1.Name = "button1";
            this.button1.Text = "修改日期";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button2.Location = new Point(400, 8);
            this.button2.Size = new Size(80, 27);
            this.button2.Name = "button2";
            this.button2.Text = "打印";
            this.button2.Click += new EventHandler(this.button2_Click);
            this.button3.Location = new Point(486, 8);
            this.button3.Size = new Size(90, 27);
            this.button3.Name = "button3";
            this.button3.Text = "导出图片";
            this.button3.Click += new EventHandler(this.button3_Click);
            this.panel1.AutoScroll = true;
            this.panel1.Location = new Point(0, 44);
            this.panel1.Size = new Size(900, 800);
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.Name = "panel1";
            this.panel1.Controls.Add(this.panel2);
            this.panel2.BackColor = Color.White;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Size = new Size(860, 1150);
            this.panel2.Name = "panel2";
            this.panel2.Paint += new PaintEventHandler(this.panel2_Paint);
            this.ClientSize = new Size(900, 844);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.panel1);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "jtxdbg";
            this.Text = "常规心电报告";
            this.ResumeLayout(false);
        }
    }
}
