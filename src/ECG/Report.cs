/*
 * Dialog that lists a patient's downloaded report PDFs and shows the selected one. The external
 * pdftoppm tool renders its pages to PNG files, which are stacked into one scrollable bitmap.
 * Choosing an entry in the combo box triggers the render, and the constructor's first selection
 * does this at once. Any rendering error ends up as text in the label.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using braderex.Model.ECG;

namespace braderex.ECG
{
    /// <summary>
    /// 动态心电报告：显示 temp\PID-1.pdf 至 PID-5.pdf，页面由 pdftoppm 转为图片
    /// </summary>
    public class Report : Form
    {
        /// <summary>
        /// Patient whose PID names the report files; it is set before PdfFile is first used.
        /// </summary>
        EcgPatientModel p;

        public Report(EcgPatientModel p)
        {
            this.p = p;
            InitializeComponent();
            // Only numbers 1 to 5 are tried, and missing numbers are skipped, so the list can have
            // gaps.
            for (int i = 1; i <= 5; i++)
                if (File.Exists(PdfFile(i)))
                    comboBox1.Items.Add(Path.GetFileName(PdfFile(i)));
            Text = "动态心电报告 - " + p.Name;
            // Setting SelectedIndex raises SelectedIndexChanged, which renders the first report
            // before the form is shown.
            if (comboBox1.Items.Count > 0)
                comboBox1.SelectedIndex = 0;
            else
                label1.Text = "没有找到报告文件，请重新下载报告。";
        }

        string PdfFile(int i)
        {
            return User.Dir_Temp + p.PID + "-" + i + ".pdf";
        }

        /// <summary>
        /// 把一个PDF的各页转为图片，依次显示
        /// </summary>
        void ShowPdf(string name)
        {
            // A unique prefix in the system temp folder keeps the PNGs of separate runs apart.
            // pdftoppm names one PNG per page from this prefix.
            string prefix = Path.Combine(Path.GetTempPath(), "braderex-" + Guid.NewGuid().ToString("N"));
            // Pages are rendered at 80 dpi. WaitForExit blocks the UI thread until the conversion
            // ends. If pdftoppm cannot be started, the exception reaches the handler below.
            Process pdftoppm = Process.Start(new ProcessStartInfo("pdftoppm", string.Format("-png -r 80 \"{0}\" \"{1}\"", Path.GetFullPath(User.Dir_Temp + name), prefix)) { UseShellExecute = false, CreateNoWindow = true });
            pdftoppm.WaitForExit();
            string[] files = Directory.GetFiles(Path.GetDirectoryName(prefix), Path.GetFileName(prefix) + "*.png");
            // Sorting the names puts the pages in order.
            Array.Sort(files);
            List<Image> pages = new List<Image>();
            foreach (string file in files)
            {
                // The bytes are copied to memory first so the PNG file can be closed and deleted.
                // The MemoryStream stays undisposed because Image.FromStream needs its stream for
                // the image's lifetime.
                using (FileStream fs = File.OpenRead(file))
                    pages.Add(Image.FromStream(new MemoryStream(ReadAll(fs))));
                File.Delete(file);
            }
            //各页上下相接
            Bitmap all = new Bitmap(pages.Select(i => i.Width).DefaultIfEmpty(1).Max(), Math.Max(1, pages.Sum(i => i.Height + 10)));
            using (Graphics g = Graphics.FromImage(all))
            {
                g.Clear(Color.Gray);
                int y = 0;
                foreach (Image page in pages)
                {
                    g.DrawImage(page, 0, y, page.Width, page.Height);
                    y += page.Height + 10;
                    // Each page is freed once drawn, and only the composite is kept.
                    page.Dispose();
                }
            }
            // Frees the previous composite before replacing it.
            if (pictureBox1.Image != null)
                pictureBox1.Image.Dispose();
            pictureBox1.Image = all;
            label1.Text = name + "，共" + pages.Count + "页";
        }

        static byte[] ReadAll(Stream s)
        {
            MemoryStream ms = new MemoryStream();
            s.CopyTo(ms);
            return ms.ToArray();
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Missing pdftoppm, a bad PDF or a deleted file show up as a message instead of an
            // exception.
            try
            {
                ShowPdf(comboBox1.SelectedItem.ToString());
            }
            catch (Exception ex)
            {
                label1.Text = "无法显示报告：" + ex.Message;
            }
        }

        private ComboBox comboBox1;
        private Label label1;
        private Panel panel1;
        private PictureBox pictureBox1;

        private void InitializeComponent()
        {
            this.comboBox1 = new ComboBox();
            this.label1 = new Label();
            this.panel1 = new Panel();
            this.pictureBox1 = new PictureBox();
            this.SuspendLayout();
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.Location = new Point(12, 10);
            this.comboBox1.Size = new Size(160, 23);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.SelectedIndexChanged += new EventHandler(this.comboBox1_SelectedIndexChanged);
            this.label1.Location = new Point(190, 13);
            this.label1.Size = new Size(500, 23);
            this.label1.Name = "label1";
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = Color.Gray;
            this.panel1.Location = new Point(0, 44);
            this.panel1.Size = new Size(700, 800);
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.Name = "panel1";
            this.panel1.Controls.Add(this.pictureBox1);
            this.pictureBox1.Location = new Point(0, 0);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox1.Name = "pictureBox1";
            this.ClientSize = new Size(700, 844);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "Report";
            this.ResumeLayout(false);
        }
    }
}
