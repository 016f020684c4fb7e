/*
 * Builds Holter ECG report PDFs with PdfSharp and saves each one in User.Dir_Temp under the
 * patient PID plus a number from 1 to 5. PdfS creates one A4 page and passes its graphics to Pdf1,
 * Pdf2 or Pdf3, chosen by its Num argument. Pdf2 may add further pages when its event list is
 * long. S4 and S5 instead add one A4 page per event or per ST-T entry. Each of those pages is a
 * PNG bitmap that XdpdImg or XdccpdImg paints with GDI+, from eight stored channels plus four
 * channels derived from the first two. Every method shares the fonts, the thin pen, the offset w
 * and the settings rs read once in the constructor; rs.En picks English or Chinese text
 * throughout.
 */
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using braderex.Model.ECG;
using braderex.Model.V1;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using braderex.Method;

namespace braderex.ECGDAL
{
    /// <summary>
    /// 心电报告
    /// </summary>
    public class EcgPdf
    {
        /// <summary>
        /// Assigned in the constructor. PdfS, S4 and S5 each declare a local document of the same
        /// name, so each call starts from an empty document and pages never pile up across calls.
        /// </summary>
        PdfDocument document;

        /// <summary>
        /// Black pen 0.1 points wide, used for every frame, section separator and table rule on the
        /// PdfSharp pages. The bitmap methods draw with their own GDI+ pen p1 instead.
        /// </summary>
        XPen pen = new XPen(XColor.FromKnownColor(XKnownColor.Black), 0.1);
        /// <summary>
        /// The four text fonts are built in the constructor by braderex.Method.Font.FontSize: 15
        /// for page titles, 12 for section headings and table titles, 10 for body text and table
        /// cells.
        /// </summary>
        XFont HeaderFont;
        XFont TitleFont;
        XFont Font;
        /// <summary>
        /// Size 9, used only for the column headings of the Pdf3 variability table.
        /// </summary>
        XFont MFont;

        /// <summary>
        /// Settings snapshot loaded once per EcgPdf instance. En selects the language; Header gives
        /// the first title line in Chinese mode; DoctorName, ChenckDoctor and ChenckDoctorName
        /// control the signature row. A setting changed later shows only in a newly constructed
        /// EcgPdf.
        /// </summary>
        Model.ECG.ReportSetModel rs;

        public EcgPdf()
        {
            // Nothing is drawn in the constructor. The fonts, rs, SignFont and w only have to be
            // ready before the first call to a drawing method, and every one of them is set here.
            document = new PdfDocument();
            HeaderFont = braderex.Method.Font.FontSize(15);
            TitleFont = braderex.Method.Font.FontSize(12);
            Font = braderex.Method.Font.FontSize(10);
            MFont = braderex.Method.Font.FontSize(9);
            // Reads the report settings through EcgFileDal on every construction. If this read
            // throws, no EcgPdf is created and no PDF work can start.
            rs = new EcgFileDal().GetReportSet();
            // May yield null. Pdf1 checks for that case and then writes the signature names in the
            // body font.
            SignFont = braderex.Method.Font.SignFont();
            // With w = 5, the PDF frame spans x 15 to 590 on the 595-point-wide A4 page. Every
            // other column position below is also shifted right by 5.
            w = 5;
        }

        #region PdfS

        /// <summary>
        /// Font for the analyst and reviewer names in Pdf1. A null value means those names fall
        /// back to Font.
        /// </summary>
        XFont SignFont;

        /// <summary>
        /// Horizontal offset in points, added to almost every x coordinate on the PDF pages. Title
        /// lines are centered in a rectangle that starts at 0, so they ignore it. It is set only in
        /// the constructor.
        /// </summary>
        int w;
        /// <summary>
        /// PDF
        /// </summary>
        /// <param name="r"></param>
        /// <param name="p"></param>
        /// <param name="Num"></param>
        public void PdfS(EcgReport r, EcgPatientModel p, int Num)
        {
            // Any exception from Pdf2 and Pdf3 reaches the caller, and then no file is saved. Pdf1
            // catches its own errors, so its page is still saved as far as it was drawn.
            //如果不打印医师签名的不需要显示
            if (!rs.DoctorName)
            {
                // The blanking happens before the switch, which is how the name is hidden on the
                // Pdf1 page. The analyst label is still drawn, followed by an empty name. This
                // writes into the caller's EcgReport, so the name stays empty for any later use of
                // the same object.
                r.Dtxd.Ysqz = "";
            }
            // A fresh document holding exactly one A4 page. Only Pdf2 adds more pages to it,
            // reaching the document through page.Owner, so those pages are saved in the same file.
            PdfDocument document = new PdfDocument();
            PdfPage page = document.AddPage();
            page.Size = PdfSharp.PageSize.A4;
            // All drawing for Num 1 to 3 goes through this one XGraphics. Pdf2 creates a separate
            // XGraphics only for pages it adds itself.
            XGraphics g1 = XGraphics.FromPdfPage(page);


            // Num 1, 2 or 3 picks the layout. Any other value matches no case, yet a blank A4 page
            // is still saved under that number.
            switch (Num)
            {
                case 1:
                    Pdf1(r, p, g1, page);
                    break;
                case 2:
                    Pdf2(r, p, g1, page);
                    break;
                case 3:
                    Pdf3(r, p, g1, page);
                    break;
            }

            // The name is the directory, the PID, a dash and Num; PID 1024 with Num 2 gives
            // 1024-2.pdf. S4 and S5 use suffixes 4 and 5, so the five outputs keep separate names.
            // The parts are joined by plain concatenation, so Dir_Temp must end with a path
            // separator for the file to land inside it.
            document.Save(User.Dir_Temp + "" + p.PID + "-" + Num + ".pdf");
        }
   
     
        /// <summary>
        /// 心电事件
        /// </summary>
        /// <param name="r"></param>
        /// <param name="p"></param>
        /// <param name="g"></param>
        public void S4(EcgReport r, EcgPatientModel p, Graphics g)
        {
            // If any page fails, for example on short lead data inside XdpdImg, nothing is
            // written: Save is the last step in the try. The catch then shows the whole exception
            // text, stack trace included, in a message box, and the method returns normally.
            try
            {
                PdfDocument document = new PdfDocument();
                // One page per entry of r.Xdpds, in list order. The index i is passed to XdpdImg,
                // which prints it as page number i + 1 on the image.
                int s = r.Xdpds.Count;
                for(int i = 0; i < s; i++)
                { 
                    // Each page is set to A4 before its XGraphics is taken, so the image box below
                    // uses A4 width and height.
                    PdfPage page = document.AddPage();
                    page.Size = PdfSharp.PageSize.A4;
                    XGraphics g1 = XGraphics.FromPdfPage(page);
                    // The GDI+ bitmap is handed to PdfSharp as PNG bytes: it is encoded into this
                    // stream, and XImage.FromStream reads it back as a PDF image.
                    System.IO.MemoryStream ms = new System.IO.MemoryStream();
                    // Scale factor 2 gives a 1640 by 2280 pixel bitmap (820 and 1140 times 2). The
                    // Graphics g only supplies the bitmap's resolution and is never drawn on.
                    XdpdImg(r.Xdpds[i], p,g, 2, i).Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    // The image is stretched into a box that starts 15 points from the left edge
                    // and is page.Width - 25 by page.Height - 5 points. On A4 that is 570 by about
                    // 837 points, so the picture takes the box's proportions rather than the
                    // bitmap's 820:1140.
                    g1.DrawImage(XImage.FromStream(ms), 15, 0, page.Width - 25, page.Height - (double)5); 
                }
                // The file suffix 4 separates this output from the PdfS files 1 to 3 and the ST-T
                // file 5.
                document.Save(User.Dir_Temp  + p.PID + "-4.pdf");
            }
            catch(Exception xx)
            {
                MessageBox.Show(xx.ToString());
            }
        }

      
        /// <summary>
        /// ST-T参考图
        /// </summary>
        /// <param name="r"></param>
        /// <param name="p"></param>
        /// <param name="g"></param>
        public void S5(EcgReport r, EcgPatientModel p, Graphics g)
        {
            // Same flow as S4, but it reads r.Xdccpds and draws pages with XdccpdImg. Its catch is
            // empty: if any page throws, the caller sees no message and no 5.pdf file appears.
            try
            {
                PdfDocument document = new PdfDocument();
                // One A4 page per ST-T entry, in list order. The index i becomes the page number i
                // + 1 printed on each image.
                int s = r.Xdccpds.Count;
                for (int i = 0; i < s; i++)
                {
                    PdfPage page = document.AddPage();
                    page.Size = PdfSharp.PageSize.A4;
                    XGraphics g1 = XGraphics.FromPdfPage(page);
                    System.IO.MemoryStream ms = new System.IO.MemoryStream();
                    // Uses the same scale factor 2 as S4, so these pages get the same 1640 by 2280
                    // bitmap and the same placement on the page.
                    XdccpdImg(r.Xdccpds[i], p,g, 2, i).Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    g1.DrawImage(XImage.FromStream(ms), 15, 0, page.Width - 25, page.Height - (double)5);
                }
                // Saved only after every entry has been drawn, so a failure on any page means no
                // file at all.
                document.Save(User.Dir_Temp  + p.PID + "-5.pdf");
            }
            catch { }
        }
        #endregion

        #region 报告
        /// <summary>
        /// 心电报告
        /// </summary>
        /// <param name="r"></param>
        /// <param name="p"></param>
        /// <param name="g1"></param>
        /// <param name="page"></param>
        private void Pdf1(EcgReport r, EcgPatientModel p, XGraphics g1, PdfPage page)
        {
            // Failures caught here include Zgxl_adds or Zdxl_adds text that int.Parse rejects, and
            // a null Zdjg1 to Zdjg7 or Ysqz, whose Trim then throws. In Chinese mode a null
            // Qssj-style field or Zj_bg also throws when it is used.
            try
            {
                // Both branches place text at the same coordinates. English strips the Chinese
                // hour and minute marks from start, end and duration and wraps the summary in a
                // narrower box. Chinese prints those three times as stored and starts each summary
                // sentence on its own line.
                if (rs.En)
                {
                    // Title lines sit in a rectangle that starts at x 0 and spans the page width,
                    // with TopCenter alignment. They are centered on the page, and the offset w
                    // does not apply to them.
                    g1.DrawString("Lakeside Heart Monitoring Unit", HeaderFont, XBrushes.Black, new XRect(0, 20, page.Width, page.Height), XStringFormats.TopCenter);
                    g1.DrawString("Multi lead synchronous long-term HOLTER dynamic ECG report", HeaderFont, XBrushes.Black, new XRect(0, 40, page.Width, page.Height), XStringFormats.TopCenter);
                    // ToShortDateString follows the current thread culture, so the printed date
                    // pattern depends on the machine that runs the export.
                    g1.DrawString("Date：" + p.StartTime.ToShortDateString(), Font, XBrushes.Black, new XRect(450 + w, 60, page.Width, page.Height), XStringFormats.TopLeft);
                    // The frame is a rectangle from (15, 75) to (590, 820) with w = 5, drawn as
                    // four separate lines. Every section separator below spans the same x range.
                    // The footer label at y 822 sits just under the bottom line.
                    g1.DrawLine(pen, new XPoint(10 + w, 75), new XPoint(585 + w, 75));
                    g1.DrawLine(pen, new XPoint(10 + w, 820), new XPoint(585 + w, 820));
                    g1.DrawLine(pen, new XPoint(10 + w, 75), new XPoint(10 + w, 820));
                    g1.DrawLine(pen, new XPoint(585 + w, 75), new XPoint(585 + w, 820));

                    // Header block: three rows 20 points apart at y 80, 100 and 120. Columns start
                    // at x 20, 230, 350 and 470 once w is added.
                    g1.DrawString("Name：" + p.Name, Font, XBrushes.Black, new XRect(15 + w, 80, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("Sex：" + p.Sex, Font, XBrushes.Black, new XRect(225 + w, 80, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(string.Format("Age：{0}", (p.Age)), Font, XBrushes.Black, new XRect(345 + w, 80, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("Tel：" + p.Tel, Font, XBrushes.Black, new XRect(465 + w, 80, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("Doctor：" + p.DoctorName, Font, XBrushes.Black, new XRect(15 + w, 100, page.Width, page.Height), XStringFormats.TopLeft);
                    // The character 时 becomes a colon and 分 is removed, so a stored "08时30分"
                    // prints as "Start：08:30". End and duration get the same treatment. A null
                    // value throws at this call.
                    g1.DrawString("Start：" + r.Dtxd.Qssj.Replace("时", ":").Replace("分", ""), Font, XBrushes.Black, new XRect(225 + w, 100, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("End：" + r.Dtxd.Jssj.Replace("时", ":").Replace("分", ""), Font, XBrushes.Black, new XRect(345 + w, 100, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("Duration：" + r.Dtxd.Cxsj.Replace("时", ":").Replace("分", ""), Font, XBrushes.Black, new XRect(465 + w, 100, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("Hospital：" + p.RegName, Font, XBrushes.Black, new XRect(15 + w, 120, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("Other：" + p.Other, Font, XBrushes.Black, new XRect(225 + w, 120, page.Width, page.Height), XStringFormats.TopLeft);
                    // The last header row uses only the first, second and fourth columns; the axis
                    // value goes in the fourth at x 470.
                    g1.DrawString("ECG Axis：" + r.Dtxd.Xdzpz, Font, XBrushes.Black, new XRect(465 + w, 120, page.Width, page.Height), XStringFormats.TopLeft);

                    // Each section ends with a separator 15 points below its last value row. This
                    // one closes the header block at y 135.
                    g1.DrawLine(pen, new XPoint(10 + w, 135), new XPoint(585 + w, 135));

                    // Section pattern used down to the variability block: a heading in TitleFont,
                    // value rows 15 points apart starting 20 points below it, then a separator.
                    // Value columns are 140 points apart at x 20, 160, 300 and 440 with w.
                    g1.DrawString("Heart Rate", TitleFont, XBrushes.Black, new XRect(15 + w, 140, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("Total HR：" + r.Dtxd.Xbgs, Font, XBrushes.Black, new XRect(15 + w, 160, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("Aver HR：" + r.Dtxd.Pjxl, Font, XBrushes.Black, new XRect(155 + w, 160, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("Abnormal HR：" + r.Dtxd.Ycxbzs, Font, XBrushes.Black, new XRect(295 + w, 160, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("longest RR Interval：" + r.Dtxd.Zcrrjq, Font, XBrushes.Black, new XRect(435 + w, 160, page.Width, page.Height), XStringFormats.TopLeft);
                    // The time of the maximum is StartTime plus Zgxl_adds seconds. A start of
                    // 08:00:00 with Zgxl_adds "5400" prints 09:30:00 on the same day. Empty or
                    // non-numeric text makes int.Parse throw, and the catch below reports it. The
                    // DateTime is formatted by the current culture.
                    g1.DrawString(string.Format("Max HR：{0}，Occurred at:{1}", r.Dtxd.Zgxl, p.StartTime.AddSeconds(int.Parse(r.Dtxd.Zgxl_adds))), Font, XBrushes.Black, new XRect(15 + w, 175, page.Width, page.Height), XStringFormats.TopLeft);
                    // The minimum works the same way with Zdxl_adds and is placed in the third
                    // column at x 300.
                    g1.DrawString(string.Format("Min HR：{0}，Occurred at:{1}", r.Dtxd.Zdxl, p.StartTime.AddSeconds(int.Parse(r.Dtxd.Zdxl_adds))), Font, XBrushes.Black, new XRect(295 + w, 175, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("Long interval greater than 2.0 seconds：" + r.Dtxd.Cjxcs, Font, XBrushes.Black, new XRect(15 + w, 190, page.Width, page.Height), XStringFormats.TopLeft);

                    // Separator at 205, 15 points under the last heart-rate row at 190.
                    g1.DrawLine(pen, new XPoint(10 + w, 205), new XPoint(585 + w, 205));

                    // The ventricular block spans y 210 to 275: the heading, three value rows at
                    // 230, 245 and 260, then the separator.
                    g1.DrawString("Ventricular Rhythm", TitleFont, XBrushes.Black, new XRect(15 + w, 210, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("Total VE：" + r.Dtxd.Szcs, Font, XBrushes.Black, new XRect(15 + w, 230, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("Morphology：" + r.Dtxd.Sz_xt, Font, XBrushes.Black, new XRect(155 + w, 230, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("Single VE：" + r.Dtxd.Sz_db, Font, XBrushes.Black, new XRect(295 + w, 230, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("Permillage：" + r.Dtxd.Szb1000, Font, XBrushes.Black, new XRect(435 + w, 230, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("Two laws：" + r.Dtxd.Selcs, Font, XBrushes.Black, new XRect(15 + w, 245, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("Total Two laws：" + r.Dtxd.Sel_sz, Font, XBrushes.Black, new XRect(155 + w, 245, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("Trigeminy：" + r.Dtxd.Sslcs, Font, XBrushes.Black, new XRect(295 + w, 245, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("Total Trigeminy：" + r.Dtxd.Ssl_sz, Font, XBrushes.Black, new XRect(435 + w, 245, page.Width, page.Height), XStringFormats.TopLeft);

                    g1.DrawString("Pairs：" + r.Dtxd.Szcdcs, Font, XBrushes.Black, new XRect(15 + w, 260, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("Total Pairs：" + r.Dtxd.Szcd_sz, Font, XBrushes.Black, new XRect(155 + w, 260, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("Tachycardia：" + r.Dtxd.SScs, Font, XBrushes.Black, new XRect(295 + w, 260, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("Total Tachycardia：" + r.Dtxd.Ss_sz, Font, XBrushes.Black, new XRect(435 + w, 260, page.Width, page.Height), XStringFormats.TopLeft);

                    g1.DrawLine(pen, new XPoint(10 + w, 275), new XPoint(585 + w, 275));

                    // The atrial block keeps the same four-column, three-row shape 70 points
                    // lower, so the two blocks line up column for column.
                    g1.DrawString("Atrial Rhythm", TitleFont, XBrushes.Black, new XRect(15 + w, 280, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("Total AP：" + r.Dtxd.Sszcs, Font, XBrushes.Black, new XRect(15 + w, 300, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("Morphology：" + r.Dtxd.Ssz_xt, Font, XBrushes.Black, new XRect(155 + w, 300, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("Single AP：" + r.Dtxd.Ssz_db, Font, XBrushes.Black, new XRect(295 + w, 300, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("Permillage：" + r.Dtxd.Sszb1000, Font, XBrushes.Black, new XRect(435 + w, 300, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("Two laws：" + r.Dtxd.Sselcs, Font, XBrushes.Black, new XRect(15 + w, 315, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("Total Two laws：" + r.Dtxd.Ssel_ssz, Font, XBrushes.Black, new XRect(155 + w, 315, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("Trigeminy：" + r.Dtxd.Ssslcs, Font, XBrushes.Black, new XRect(295 + w, 315, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("Total Trigeminy：" + r.Dtxd.Sssl_ssz, Font, XBrushes.Black, new XRect(435 + w, 315, page.Width, page.Height), XStringFormats.TopLeft);

                    g1.DrawString("Pairs：" + r.Dtxd.Sszcdcs, Font, XBrushes.Black, new XRect(15 + w, 330, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("Total Pairs：" + r.Dtxd.Sszcd_ssz, Font, XBrushes.Black, new XRect(155 + w, 330, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("Tachycardia：" + r.Dtxd.Ssscs, Font, XBrushes.Black, new XRect(295 + w, 330, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("Total Tachycardia：" + r.Dtxd.Sss_ssz, Font, XBrushes.Black, new XRect(435 + w, 330, page.Width, page.Height), XStringFormats.TopLeft);

                    g1.DrawLine(pen, new XPoint(10 + w, 345), new XPoint(585 + w, 345));

                    // The QT block has one value row at 370 with three columns; the fourth column
                    // stays empty.
                    g1.DrawString("QT", TitleFont, XBrushes.Black, new XRect(15 + w, 350, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("QT Interval：" + r.Dtxd.Qtjq, Font, XBrushes.Black, new XRect(15 + w, 370, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("QTc：" + r.Dtxd.Qtc, Font, XBrushes.Black, new XRect(155 + w, 370, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("QTd：" + r.Dtxd.Qtd, Font, XBrushes.Black, new XRect(295 + w, 370, page.Width, page.Height), XStringFormats.TopLeft);

                    g1.DrawLine(pen, new XPoint(10 + w, 385), new XPoint(585 + w, 385));

                    // The variability block has four values in the row at 410 and a fifth (PNN50)
                    // alone in the first column at 425, before the separator at 440.
                    g1.DrawString("Heart Rate Variability", TitleFont, XBrushes.Black, new XRect(15 + w, 390, page.Width, page.Height), XStringFormats.TopLeft);

                    g1.DrawString("SDNN：" + r.Dtxd.Sdnn, Font, XBrushes.Black, new XRect(15 + w, 410, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("SDANN index：" + r.Dtxd.Sdannindex, Font, XBrushes.Black, new XRect(155 + w, 410, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("SDNN index：" + r.Dtxd.Sdnnindex, Font, XBrushes.Black, new XRect(295 + w, 410, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("RMSSD：" + r.Dtxd.Rmssd, Font, XBrushes.Black, new XRect(435 + w, 410, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("PNN50：" + r.Dtxd.Pnn50, Font, XBrushes.Black, new XRect(15 + w, 425, page.Width, page.Height), XStringFormats.TopLeft);

                    g1.DrawLine(pen, new XPoint(10 + w, 440), new XPoint(585 + w, 440));

                    // The summary heading at 445 opens free text that runs down toward the
                    // diagnostic heading at 600. That space is not separated by a rule.
                    g1.DrawString("Summary", TitleFont, XBrushes.Black, new XRect(15 + w, 445, page.Width, page.Height), XStringFormats.TopLeft);

                    // Only the horizontal alignment is set on a new format. The formatter below
                    // starts at the top left of its box and flows downward from y 465.
                    XStringFormat format = new XStringFormat();
                    format.Alignment = XStringAlignment.Near;

                    // XTextFormatter breaks long text into lines at the box width, which plain
                    // XGraphics.DrawString does not. Here the box is 80 points narrower than the
                    // page and starts at x 35.
                    XTextFormatter tf = new XTextFormatter(g1);
                    tf.DrawString(r.Dtxd.Zj_bg, Font, XBrushes.Black, new XRect(30 + w, 465, page.Width - 80, page.Height), format);

                    // Diagnostic lines Zdjg1 to Zdjg7 are placed at fixed y 630 to 750, 20 points
                    // apart, each trimmed. An empty field leaves its slot blank; later lines do
                    // not move up.
                    g1.DrawString("Diagnostic Results", TitleFont, XBrushes.Black, new XRect(15 + w, 600, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Dtxd.Zdjg1.Trim(), Font, XBrushes.Black, new XRect(30 + w, 630, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Dtxd.Zdjg2.Trim(), Font, XBrushes.Black, new XRect(30 + w, 650, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Dtxd.Zdjg3.Trim(), Font, XBrushes.Black, new XRect(30 + w, 670, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Dtxd.Zdjg4.Trim(), Font, XBrushes.Black, new XRect(30 + w, 690, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Dtxd.Zdjg5.Trim(), Font, XBrushes.Black, new XRect(30 + w, 710, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Dtxd.Zdjg6.Trim(), Font, XBrushes.Black, new XRect(30 + w, 730, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Dtxd.Zdjg7.Trim(), Font, XBrushes.Black, new XRect(30 + w, 750, page.Width, page.Height), XStringFormats.TopLeft);
                    // The rule at 785 separates the signature row. Labels sit at y 795 and the
                    // names 5 points higher, at 790.
                    g1.DrawLine(pen, new XPoint(10 + w, 785), new XPoint(585 + w, 785));
                    g1.DrawString("Analyst：", Font, XBrushes.Black, new XRect(295 + w, 795, page.Width, page.Height), XStringFormats.TopLeft);
                    // The analyst name uses SignFont when one was created and the body font
                    // otherwise. Ysqz is empty here if PdfS cleared it because DoctorName is off.
                    if (SignFont == null)
                    {
                        g1.DrawString(r.Dtxd.Ysqz.Trim(), Font, XBrushes.Black, new XRect(350 + w, 790, page.Width, page.Height), XStringFormats.TopLeft);
                    }
                    else
                    {
                        g1.DrawString(r.Dtxd.Ysqz.Trim(), SignFont, XBrushes.Black, new XRect(350 + w, 790, page.Width, page.Height), XStringFormats.TopLeft);

                    }
                    // The reviewer pair is drawn only when the ChenckDoctor setting is on. Its
                    // name comes from the settings, not from the report, so every report made with
                    // these settings shows the same reviewer. SignFont ?? Font gives the same
                    // fallback as the analyst branch above, in one expression.
                    if (rs.ChenckDoctor)
                    {
                        g1.DrawString("Reviewer：", Font, XBrushes.Black, new XRect(435 + w, 795, page.Width, page.Height), XStringFormats.TopLeft);
                        g1.DrawString(rs.ChenckDoctorName, SignFont ?? Font, XBrushes.Black, new XRect(490 + w, 790, page.Width, page.Height), XStringFormats.TopLeft);
                    }
                    // Footer label below the frame at y 822. Pdf2 and Pdf3 put their own labels in
                    // the same spot.
                    g1.DrawString("Main Report", Font, XBrushes.Black, new XRect(15 + w, 822, page.Width, page.Height), XStringFormats.TopLeft);
                }
                else
                {
                    // In Chinese mode the first title line is the configurable rs.Header. The
                    // English branch draws fixed text there instead.
                    g1.DrawString(rs.Header, HeaderFont, XBrushes.Black, new XRect(0, 20, page.Width, page.Height), XStringFormats.TopCenter);
                    g1.DrawString("动态心电图报告", HeaderFont, XBrushes.Black, new XRect(0, 40, page.Width, page.Height), XStringFormats.TopCenter);
                    g1.DrawString("检查日期：" + p.StartTime.ToShortDateString(), Font, XBrushes.Black, new XRect(450 + w, 60, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawLine(pen, new XPoint(10 + w, 75), new XPoint(585 + w, 75));
                    g1.DrawLine(pen, new XPoint(10 + w, 820), new XPoint(585 + w, 820));
                    g1.DrawLine(pen, new XPoint(10 + w, 75), new XPoint(10 + w, 820));
                    g1.DrawLine(pen, new XPoint(585 + w, 75), new XPoint(585 + w, 820));

                    g1.DrawString("姓名：" + p.Name, Font, XBrushes.Black, new XRect(15 + w, 80, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("性别：" + p.Sex, Font, XBrushes.Black, new XRect(225 + w, 80, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(string.Format("年龄：{0}", (p.Age)), Font, XBrushes.Black, new XRect(345 + w, 80, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("电话：" + p.Tel, Font, XBrushes.Black, new XRect(465 + w, 80, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("医生：" + p.DoctorName, Font, XBrushes.Black, new XRect(15 + w, 100, page.Width, page.Height), XStringFormats.TopLeft);
                    // Unlike the English branch, start, end and duration are printed exactly as
                    // stored, with the Chinese marks kept.
                    g1.DrawString("开始：" + r.Dtxd.Qssj, Font, XBrushes.Black, new XRect(225 + w, 100, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("结束：" + r.Dtxd.Jssj, Font, XBrushes.Black, new XRect(345 + w, 100, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("持续：" + r.Dtxd.Cxsj, Font, XBrushes.Black, new XRect(465 + w, 100, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("医院：" + p.RegName, Font, XBrushes.Black, new XRect(15 + w, 120, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("其他：" + p.Other, Font, XBrushes.Black, new XRect(225 + w, 120, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("心电轴：" + r.Dtxd.Xdzpz, Font, XBrushes.Black, new XRect(465 + w, 120, page.Width, page.Height), XStringFormats.TopLeft);

                    g1.DrawLine(pen, new XPoint(10 + w, 135), new XPoint(585 + w, 135));

                    g1.DrawString("心率", TitleFont, XBrushes.Black, new XRect(15 + w, 140, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("心率总数：" + r.Dtxd.Xbgs, Font, XBrushes.Black, new XRect(15 + w, 160, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("平均心率：" + r.Dtxd.Pjxl, Font, XBrushes.Black, new XRect(155 + w, 160, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("异常心搏：" + r.Dtxd.Ycxbzs, Font, XBrushes.Black, new XRect(295 + w, 160, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("最长R-R间期：" + r.Dtxd.Zcrrjq, Font, XBrushes.Black, new XRect(435 + w, 160, page.Width, page.Height), XStringFormats.TopLeft);
                    // Same seconds-after-start rule as the English branch. StartTime 10:00:00 with
                    // Zgxl_adds "60" shows 10:01:00.
                    g1.DrawString(string.Format("最高心率：{0}，发生于{1}", r.Dtxd.Zgxl, p.StartTime.AddSeconds(int.Parse(r.Dtxd.Zgxl_adds))), Font, XBrushes.Black, new XRect(15 + w, 175, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(string.Format("最低心率：{0}，发生于{1}", r.Dtxd.Zdxl, p.StartTime.AddSeconds(int.Parse(r.Dtxd.Zdxl_adds))), Font, XBrushes.Black, new XRect(295 + w, 175, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("大于2.0秒的长间歇：" + r.Dtxd.Cjxcs, Font, XBrushes.Black, new XRect(15 + w, 190, page.Width, page.Height), XStringFormats.TopLeft);

                    g1.DrawLine(pen, new XPoint(10 + w, 205), new XPoint(585 + w, 205));

                    // From here down, the sections match the English branch line for line in
                    // position; only the labels differ.
                    g1.DrawString("室性早搏", TitleFont, XBrushes.Black, new XRect(15 + w, 210, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("室早总数：" + r.Dtxd.Szcs, Font, XBrushes.Black, new XRect(15 + w, 230, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("形态：" + r.Dtxd.Sz_xt, Font, XBrushes.Black, new XRect(155 + w, 230, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("单个室早：" + r.Dtxd.Sz_db, Font, XBrushes.Black, new XRect(295 + w, 230, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("早搏千分比：" + r.Dtxd.Szb1000, Font, XBrushes.Black, new XRect(435 + w, 230, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("二联律：" + r.Dtxd.Selcs, Font, XBrushes.Black, new XRect(15 + w, 245, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("室早数：" + r.Dtxd.Sel_sz, Font, XBrushes.Black, new XRect(155 + w, 245, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("三联律：" + r.Dtxd.Sslcs, Font, XBrushes.Black, new XRect(295 + w, 245, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("室早数：" + r.Dtxd.Ssl_sz, Font, XBrushes.Black, new XRect(435 + w, 245, page.Width, page.Height), XStringFormats.TopLeft);

                    g1.DrawString("成对：" + r.Dtxd.Szcdcs, Font, XBrushes.Black, new XRect(15 + w, 260, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("室早数：" + r.Dtxd.Szcd_sz, Font, XBrushes.Black, new XRect(155 + w, 260, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("心动过速：" + r.Dtxd.SScs, Font, XBrushes.Black, new XRect(295 + w, 260, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("室早数：" + r.Dtxd.Ss_sz, Font, XBrushes.Black, new XRect(435 + w, 260, page.Width, page.Height), XStringFormats.TopLeft);

                    g1.DrawLine(pen, new XPoint(10 + w, 275), new XPoint(585 + w, 275));

                    g1.DrawString("室上性早搏", TitleFont, XBrushes.Black, new XRect(15 + w, 280, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("室上早总数：" + r.Dtxd.Sszcs, Font, XBrushes.Black, new XRect(15 + w, 300, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("形态：" + r.Dtxd.Ssz_xt, Font, XBrushes.Black, new XRect(155 + w, 300, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("单个室上早：" + r.Dtxd.Ssz_db, Font, XBrushes.Black, new XRect(295 + w, 300, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("早搏千分比：" + r.Dtxd.Sszb1000, Font, XBrushes.Black, new XRect(435 + w, 300, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("二联律：" + r.Dtxd.Sselcs, Font, XBrushes.Black, new XRect(15 + w, 315, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("室上早数：" + r.Dtxd.Ssel_ssz, Font, XBrushes.Black, new XRect(155 + w, 315, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("三联律：" + r.Dtxd.Ssslcs, Font, XBrushes.Black, new XRect(295 + w, 315, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("室上早数：" + r.Dtxd.Sssl_ssz, Font, XBrushes.Black, new XRect(435 + w, 315, page.Width, page.Height), XStringFormats.TopLeft);

                    g1.DrawString("成对：" + r.Dtxd.Sszcdcs, Font, XBrushes.Black, new XRect(15 + w, 330, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("室上早数：" + r.Dtxd.Sszcd_ssz, Font, XBrushes.Black, new XRect(155 + w, 330, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("心动过速：" + r.Dtxd.Ssscs, Font, XBrushes.Black, new XRect(295 + w, 330, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("室上早数：" + r.Dtxd.Sss_ssz, Font, XBrushes.Black, new XRect(435 + w, 330, page.Width, page.Height), XStringFormats.TopLeft);

                    g1.DrawLine(pen, new XPoint(10 + w, 345), new XPoint(585 + w, 345));

                    g1.DrawString("QT", TitleFont, XBrushes.Black, new XRect(15 + w, 350, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("QT间期：" + r.Dtxd.Qtjq, Font, XBrushes.Black, new XRect(15 + w, 370, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("QTc：" + r.Dtxd.Qtc, Font, XBrushes.Black, new XRect(155 + w, 370, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("QTd：" + r.Dtxd.Qtd, Font, XBrushes.Black, new XRect(295 + w, 370, page.Width, page.Height), XStringFormats.TopLeft);

                    g1.DrawLine(pen, new XPoint(10 + w, 385), new XPoint(585 + w, 385));

                    g1.DrawString("心率变异", TitleFont, XBrushes.Black, new XRect(15 + w, 390, page.Width, page.Height), XStringFormats.TopLeft);

                    g1.DrawString("SDNN：" + r.Dtxd.Sdnn, Font, XBrushes.Black, new XRect(15 + w, 410, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("SDANN index：" + r.Dtxd.Sdannindex, Font, XBrushes.Black, new XRect(155 + w, 410, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("SDNN index：" + r.Dtxd.Sdnnindex, Font, XBrushes.Black, new XRect(295 + w, 410, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("RMSSD：" + r.Dtxd.Rmssd, Font, XBrushes.Black, new XRect(435 + w, 410, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString("PNN50：" + r.Dtxd.Pnn50, Font, XBrushes.Black, new XRect(15 + w, 425, page.Width, page.Height), XStringFormats.TopLeft);

                    g1.DrawLine(pen, new XPoint(10 + w, 440), new XPoint(585 + w, 440));

                    // Chinese summary heading, at the same y 445 as in English.
                    g1.DrawString("总结", TitleFont, XBrushes.Black, new XRect(15 + w, 445, page.Width, page.Height), XStringFormats.TopLeft);
                    // The Chinese summary box is the full page width, starting at x 35. Before
                    // drawing, carriage returns are removed and a line feed is inserted after
                    // every 。, so "甲。乙。" prints on two lines, on top of the formatter's own
                    // wrapping. A null Zj_bg throws here.
                    XTextFormatter tf = new XTextFormatter(g1);
                    tf.DrawString(r.Dtxd.Zj_bg.Replace("\r", "").Replace("。", "。\n"), Font, XBrushes.Black, new XRect(30 + w, 465, page.Width, page.Height), XStringFormats.TopLeft);

                    // Diagnostic results use the same fixed slots as the English branch: 630 to
                    // 750 at 20-point steps, each value trimmed.
                    g1.DrawString("诊断结果", TitleFont, XBrushes.Black, new XRect(15 + w, 600, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Dtxd.Zdjg1.Trim(), Font, XBrushes.Black, new XRect(30 + w, 630, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Dtxd.Zdjg2.Trim(), Font, XBrushes.Black, new XRect(30 + w, 650, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Dtxd.Zdjg3.Trim(), Font, XBrushes.Black, new XRect(30 + w, 670, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Dtxd.Zdjg4.Trim(), Font, XBrushes.Black, new XRect(30 + w, 690, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Dtxd.Zdjg5.Trim(), Font, XBrushes.Black, new XRect(30 + w, 710, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Dtxd.Zdjg6.Trim(), Font, XBrushes.Black, new XRect(30 + w, 730, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Dtxd.Zdjg7.Trim(), Font, XBrushes.Black, new XRect(30 + w, 750, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawLine(pen, new XPoint(10 + w, 785), new XPoint(585 + w, 785));
                    g1.DrawString("分析医生：", Font, XBrushes.Black, new XRect(295 + w, 795, page.Width, page.Height), XStringFormats.TopLeft);
                    // Same signature-font fallback as the English branch, with a Chinese label.
                    if (SignFont == null)
                    {
                        g1.DrawString(r.Dtxd.Ysqz.Trim(), Font, XBrushes.Black, new XRect(350 + w, 790, page.Width, page.Height), XStringFormats.TopLeft);
                    }
                    else
                    {
                        g1.DrawString(r.Dtxd.Ysqz.Trim(), SignFont, XBrushes.Black, new XRect(350 + w, 790, page.Width, page.Height), XStringFormats.TopLeft);

                    }
                    if (rs.ChenckDoctor)
                    {
                        g1.DrawString("审核医生：", Font, XBrushes.Black, new XRect(435 + w, 795, page.Width, page.Height), XStringFormats.TopLeft);
                        g1.DrawString(rs.ChenckDoctorName, SignFont ?? Font, XBrushes.Black, new XRect(490 + w, 790, page.Width, page.Height), XStringFormats.TopLeft);
                    }
                    g1.DrawString("主报告", Font, XBrushes.Black, new XRect(15 + w, 822, page.Width, page.Height), XStringFormats.TopLeft);
                }
            }
            catch (Exception ex)
            {
                // Only the message, prefixed with the Chinese report title, is shown. Pdf1 then
                // returns normally, and PdfS goes on to save the page as drawn so far.
                MessageBox.Show("主报告显示错误：" + ex.Message);
            }
        }

        /// <summary>
        /// 心率失常报告
        /// </summary>
        /// <param name="r"></param>
        /// <param name="p"></param>
        /// <param name="g1"></param>
        /// <param name="page"></param>
        public void Pdf2(EcgReport r, EcgPatientModel p, XGraphics g1, PdfPage page)
        {
            // There is no try here, so an exception reaches PdfS, which passes it on to its caller.
            if (!rs.En)
            {
                // The arrhythmia page has no header block. The patient name and date share the
                // line at y 60, above the frame, in both languages.
                g1.DrawString(rs.Header, HeaderFont, XBrushes.Black, new XRect(0, 20, page.Width, page.Height), XStringFormats.TopCenter);
                g1.DrawString("动态心电图报告", HeaderFont, XBrushes.Black, new XRect(0, 40, page.Width, page.Height), XStringFormats.TopCenter);

                g1.DrawString("姓名：" + p.Name, Font, XBrushes.Black, new XRect(15 + w, 60, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("检查日期：" + p.StartTime.ToShortDateString(), Font, XBrushes.Black, new XRect(450 + w, 60, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawLine(pen, new XPoint(10 + w, 75), new XPoint(585 + w, 75));
                g1.DrawLine(pen, new XPoint(10 + w, 820), new XPoint(585 + w, 820));
                g1.DrawLine(pen, new XPoint(10 + w, 75), new XPoint(10 + w, 820));
                g1.DrawLine(pen, new XPoint(585 + w, 75), new XPoint(585 + w, 820));

                // Arrhythmia table. 30 horizontal rules from y 95 to 530 make 29 bands of 15
                // points: the heading row, 26 data rows, the total row and the per-mille row.
                g1.DrawString("心率失常统计表", TitleFont, XBrushes.Black, new XRect(0, 80, page.Width, page.Height), XStringFormats.TopCenter);
                for (int i = 0; i < 30; i++)
                {
                    g1.DrawLine(pen, new XPoint(10 + w, 95 + i * 15), new XPoint(585 + w, 95 + i * 15));
                }

                // Twelve vertical rules at x 55, 99, 143 and so on up to 539 (50 + w + 44 i) make
                // 13 columns: time, minimum, maximum, average and nine count columns. The text
                // positions below are hand-set to fall inside these columns; they are not computed
                // from the rules.
                for (int i = 0; i < 12; i++)
                {
                    g1.DrawLine(pen, new XPoint(50 + w + i * 44, 95), new XPoint(50 + w + i * 44, 530));
                }


                // Headings at y 97, 2 points under the first rule, all in the 10-point Font.
                g1.DrawString("时间", Font, XBrushes.Black, new XRect(15 + w, 97, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("最小", Font, XBrushes.Black, new XRect(60 + w, 97, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("最大", Font, XBrushes.Black, new XRect(105 + w, 97, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("平均", Font, XBrushes.Black, new XRect(150 + w, 97, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("室上早", Font, XBrushes.Black, new XRect(190 + w, 97, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("室上对", Font, XBrushes.Black, new XRect(234 + w, 97, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("室上二联", Font, XBrushes.Black, new XRect(272 + w, 97, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("室上三联", Font, XBrushes.Black, new XRect(316 + w, 97, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("室早", Font, XBrushes.Black, new XRect(370 + w, 97, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("室对", Font, XBrushes.Black, new XRect(414 + w, 97, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("室二联", Font, XBrushes.Black, new XRect(455 + w, 97, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("室三联", Font, XBrushes.Black, new XRect(500 + w, 97, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("长间歇", Font, XBrushes.Black, new XRect(546 + w, 97, page.Width, page.Height), XStringFormats.TopLeft);

                // Reads exactly 26 entries of r.Xlsctjbs, drawn at y 112 to 487. A shorter
                // collection throws an index exception, so nothing is saved. Entries after the
                // 26th are not shown.
                for (int i = 0; i < 26; i++)
                {
                    g1.DrawString(r.Xlsctjbs[i].Sjd.ToString(), Font, XBrushes.Black, new XRect(15 + w, 112 + i * 15, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlsctjbs[i].Min.ToString(), Font, XBrushes.Black, new XRect(60 + w, 112 + i * 15, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlsctjbs[i].Max.ToString(), Font, XBrushes.Black, new XRect(105 + w, 112 + i * 15, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlsctjbs[i].Avg.ToString(), Font, XBrushes.Black, new XRect(150 + w, 112 + i * 15, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlsctjbs[i].Ssz.ToString(), Font, XBrushes.Black, new XRect(190 + w, 112 + i * 15, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlsctjbs[i].Sszcd.ToString(), Font, XBrushes.Black, new XRect(234 + w, 112 + i * 15, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlsctjbs[i].Ssel.ToString(), Font, XBrushes.Black, new XRect(272 + w, 112 + i * 15, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlsctjbs[i].Sssl.ToString(), Font, XBrushes.Black, new XRect(316 + w, 112 + i * 15, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlsctjbs[i].Sz.ToString(), Font, XBrushes.Black, new XRect(372 + w, 112 + i * 15, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlsctjbs[i].Szcd.ToString(), Font, XBrushes.Black, new XRect(415 + w, 112 + i * 15, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlsctjbs[i].Sel.ToString(), Font, XBrushes.Black, new XRect(455 + w, 112 + i * 15, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlsctjbs[i].Ssl.ToString(), Font, XBrushes.Black, new XRect(500 + w, 112 + i * 15, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlsctjbs[i].Cjx.ToString(), Font, XBrushes.Black, new XRect(546 + w, 112 + i * 15, page.Width, page.Height), XStringFormats.TopLeft);
                }

                // The total row takes minimum, maximum and average from the report summary fields
                // Zdxl, Zgxl and Pjxl, not from the 26 rows. It shows the summary values even if
                // the rows would give others.
                g1.DrawString("Tot24", Font, XBrushes.Black, new XRect(15 + w, 502, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString(r.Dtxd.Zdxl, Font, XBrushes.Black, new XRect(60 + w, 502, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString(r.Dtxd.Zgxl, Font, XBrushes.Black, new XRect(105 + w, 502, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString(r.Dtxd.Pjxl, Font, XBrushes.Black, new XRect(150 + w, 502, page.Width, page.Height), XStringFormats.TopLeft);

                // One variable serves all nine count columns and is reset to 0 before each
                // column's loop, so no column carries over another's sum.
                int total;

                // Each column total adds the 26 row values through Convert.ToInt32, which turns
                // null into 0 and throws FormatException on text that is not a whole number. The
                // first column, Ssz, is written at x 195.
                total = 0;
                for (int i = 0; i < 26; i++)
                {
                    total += Convert.ToInt32(r.Xlsctjbs[i].Ssz);
                }
                g1.DrawString(total.ToString(), Font, XBrushes.Black, new XRect(190 + w, 502, page.Width, page.Height), XStringFormats.TopLeft);
                // The second line shows the column total per thousand beats (Xbgs); 245 in 98000
                // beats prints as "2.5".
                g1.DrawString(string.Format("{0}", Math.Round(Convert.ToDouble(total) * 1000 / Convert.ToDouble(r.Dtxd.Xbgs), 2)), Font, XBrushes.Black, new XRect(190 + w, 517, page.Width, page.Height), XStringFormats.TopLeft);

                // Sszcd repeats the sum-then-rate pattern at x 239. The remaining columns follow
                // at 277, 321, 377, 420, 460, 505 and 551 (with w).
                total = 0;
                for (int i = 0; i < 26; i++)
                {
                    total += Convert.ToInt32(r.Xlsctjbs[i].Sszcd);
                }
                g1.DrawString(total.ToString(), Font, XBrushes.Black, new XRect(234 + w, 502, page.Width, page.Height), XStringFormats.TopLeft);
                // The rate is computed in double, so a beat count of 0 gives infinity, or NaN if
                // the column total is also 0, instead of an exception. Math.Round keeps two
                // decimals, so 1.234 prints as 1.23.
                g1.DrawString(string.Format("{0}", Math.Round(Convert.ToDouble(total) * 1000 / Convert.ToDouble(r.Dtxd.Xbgs), 2)), Font, XBrushes.Black, new XRect(234 + w, 517, page.Width, page.Height), XStringFormats.TopLeft);

                total = 0;
                for (int i = 0; i < 26; i++)
                {
                    total += Convert.ToInt32(r.Xlsctjbs[i].Ssel);
                }
                g1.DrawString(total.ToString(), Font, XBrushes.Black, new XRect(272 + w, 502, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString(string.Format("{0}", Math.Round(Convert.ToDouble(total) * 1000 / Convert.ToDouble(r.Dtxd.Xbgs), 2)), Font, XBrushes.Black, new XRect(272 + w, 517, page.Width, page.Height), XStringFormats.TopLeft);

                total = 0;
                for (int i = 0; i < 26; i++)
                {
                    total += Convert.ToInt32(r.Xlsctjbs[i].Sssl);
                }
                g1.DrawString(total.ToString(), Font, XBrushes.Black, new XRect(316 + w, 502, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString(string.Format("{0}", Math.Round(Convert.ToDouble(total) * 1000 / Convert.ToDouble(r.Dtxd.Xbgs), 2)), Font, XBrushes.Black, new XRect(316 + w, 517, page.Width, page.Height), XStringFormats.TopLeft);

                // The Sz column starts the ventricular half of the table. Its text sits at x 377,
                // 2 points right of its heading at 375, the same as in the data rows.
                total = 0;
                for (int i = 0; i < 26; i++)
                {
                    total += Convert.ToInt32(r.Xlsctjbs[i].Sz);
                }
                g1.DrawString(total.ToString(), Font, XBrushes.Black, new XRect(372 + w, 502, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString(string.Format("{0}", Math.Round(Convert.ToDouble(total) * 1000 / Convert.ToDouble(r.Dtxd.Xbgs), 2)), Font, XBrushes.Black, new XRect(372 + w, 517, page.Width, page.Height), XStringFormats.TopLeft);

                total = 0;
                for (int i = 0; i < 26; i++)
                {
                    total += Convert.ToInt32(r.Xlsctjbs[i].Szcd);
                }
                g1.DrawString(total.ToString(), Font, XBrushes.Black, new XRect(415 + w, 502, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString(string.Format("{0}", Math.Round(Convert.ToDouble(total) * 1000 / Convert.ToDouble(r.Dtxd.Xbgs), 2)), Font, XBrushes.Black, new XRect(415 + w, 517, page.Width, page.Height), XStringFormats.TopLeft);

                total = 0;
                for (int i = 0; i < 26; i++)
                {
                    total += Convert.ToInt32(r.Xlsctjbs[i].Sel);
                }
                g1.DrawString(total.ToString(), Font, XBrushes.Black, new XRect(455 + w, 502, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString(string.Format("{0}", Math.Round(Convert.ToDouble(total) * 1000 / Convert.ToDouble(r.Dtxd.Xbgs), 2)), Font, XBrushes.Black, new XRect(455 + w, 517, page.Width, page.Height), XStringFormats.TopLeft);

                total = 0;
                for (int i = 0; i < 26; i++)
                {
                    total += Convert.ToInt32(r.Xlsctjbs[i].Ssl);
                }
                g1.DrawString(total.ToString(), Font, XBrushes.Black, new XRect(500 + w, 502, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString(string.Format("{0}", Math.Round(Convert.ToDouble(total) * 1000 / Convert.ToDouble(r.Dtxd.Xbgs), 2)), Font, XBrushes.Black, new XRect(500 + w, 517, page.Width, page.Height), XStringFormats.TopLeft);

                // The last column, Cjx, gets the same per-thousand rate as the others, against the
                // total beat count Xbgs.
                total = 0;
                for (int i = 0; i < 26; i++)
                {
                    total += Convert.ToInt32(r.Xlsctjbs[i].Cjx);
                }
                g1.DrawString(total.ToString(), Font, XBrushes.Black, new XRect(546 + w, 502, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString(string.Format("{0}", Math.Round(Convert.ToDouble(total) * 1000 / Convert.ToDouble(r.Dtxd.Xbgs), 2)), Font, XBrushes.Black, new XRect(546 + w, 517, page.Width, page.Height), XStringFormats.TopLeft);

                // Label of the rate row at y 517. The English branch prints the ‰ sign in the same
                // place.
                g1.DrawString("千分比", Font, XBrushes.Black, new XRect(15 + w, 517, page.Width, page.Height), XStringFormats.TopLeft);

                // Event list title, centered with TopCenter in a rectangle that starts at 15 + w.
                // Its center is therefore 20 points right of the page center.
                g1.DrawString("心电事件记录表", TitleFont, XBrushes.Black, new XRect(15 + w, 540, page.Width, page.Height), XStringFormats.TopCenter);

                // Rules for the event list: one above the heading, one below it, and one under
                // each row shown on this page, at most 16. For 3 events that is 5 lines, from y
                // 555 to 615.
                for (int i = 0; i < Math.Min(r.Xdpds.Count, 16) + 2; i++)
                {
                    g1.DrawLine(pen, new XPoint(10 + w, 555 + i * 15), new XPoint(585 + w, 555 + i * 15));
                }

                // Column divider from the top rule down to 570 + 15 times the rows shown, which is
                // where the loop above draws its last line.
                g1.DrawLine(pen, new XPoint(200 + w, 555), new XPoint(200 + w, 570 + Math.Min(r.Xdpds.Count, 16) * 15));

                // Headings at y 557. The event heading starts at x 295, while the event names
                // below start at the divider, 205.
                g1.DrawString("发生时间", Font, XBrushes.Black, new XRect(15 + w, 557, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("记录事件", Font, XBrushes.Black, new XRect(290 + w, 557, page.Width, page.Height), XStringFormats.TopLeft);

                // Sixteen rows fit above the frame line at 820; the rest go on added pages.
                XGraphics ge = g1;
                // Rows start at 572, and y is tested before each row. Rows 0 to 15 use y 572 to
                // 797; the seventeenth (y 812) opens a new page at y 80. Each added page then
                // holds 49 rows, y 80 to 800, before the next page is added.
                double y = 572;
                for (int i = 0; i < r.Xdpds.Count; i++, y += 15)
                {
                    // The new page comes from page.Owner, the document PdfS will save, so it ends
                    // up in the same file. Added pages get only time and event text, without
                    // frame, titles or rules.
                    if (y > 800) { ge = XGraphics.FromPdfPage(page.Owner.AddPage()); y = 80; }
                    // The event time is StartTime plus Bxqd / 100 seconds. Bxqd 360000 prints one
                    // hour after the start, in the culture's default DateTime pattern.
                    ge.DrawString(string.Format("{0}", p.StartTime.AddSeconds(Convert.ToDouble(r.Xdpds[i].Bxqd / 100))), Font, XBrushes.Black, new XRect(15 + w, y, page.Width, page.Height), XStringFormats.TopLeft);
                    // A null event name prints as empty text instead of throwing.
                    ge.DrawString(r.Xdpds[i].Zdmc ?? "", Font, XBrushes.Black, new XRect(200 + w, y, page.Width, page.Height), XStringFormats.TopLeft);
                }
                // The footer is drawn with g1, so it stays on the first page even after rows have
                // moved to added pages.
                g1.DrawString("心率失常统计表、心电事件记录表", Font, XBrushes.Black, new XRect(15 + w, 822, page.Width, page.Height), XStringFormats.TopLeft);
            }
            else
            {

                // English counterpart of the page above. Coordinates, sums, rates and paging are
                // the same; the title lines are fixed text instead of rs.Header.
                g1.DrawString("Lakeside Heart Monitoring Unit", HeaderFont, XBrushes.Black, new XRect(0, 20, page.Width, page.Height), XStringFormats.TopCenter);
                g1.DrawString("Multi lead synchronous long-term HOLTER dynamic ECG report", HeaderFont, XBrushes.Black, new XRect(0, 40, page.Width, page.Height), XStringFormats.TopCenter);
                g1.DrawString("Name：" + p.Name, Font, XBrushes.Black, new XRect(15 + w, 60, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("Date：" + p.StartTime.ToShortDateString(), Font, XBrushes.Black, new XRect(450 + w, 60, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawLine(pen, new XPoint(10 + w, 75), new XPoint(585 + w, 75));
                g1.DrawLine(pen, new XPoint(10 + w, 820), new XPoint(585 + w, 820));
                g1.DrawLine(pen, new XPoint(10 + w, 75), new XPoint(10 + w, 820));
                g1.DrawLine(pen, new XPoint(585 + w, 75), new XPoint(585 + w, 820));


                // English table title at y 80, centered on the page like the Chinese one.
                g1.DrawString("Arrhythmia Statistics", TitleFont, XBrushes.Black, new XRect(0, 80, page.Width, page.Height), XStringFormats.TopCenter);


                // The same 30 horizontal and 12 vertical rules frame the 29 bands and 13 columns
                // as in the Chinese table.
                for (int i = 0; i < 30; i++)
                {
                    g1.DrawLine(pen, new XPoint(10 + w, 95 + i * 15), new XPoint(585 + w, 95 + i * 15));
                }

                for (int i = 0; i < 12; i++)
                {
                    g1.DrawLine(pen, new XPoint(50 + w + i * 44, 95), new XPoint(50 + w + i * 44, 530));
                }


                // The English headings are short codes printed at the same x positions as the
                // Chinese headings, so the column widths do not change.
                g1.DrawString("Time", Font, XBrushes.Black, new XRect(15 + w, 97, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("Min", Font, XBrushes.Black, new XRect(60 + w, 97, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("Max", Font, XBrushes.Black, new XRect(105 + w, 97, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("Ave", Font, XBrushes.Black, new XRect(150 + w, 97, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("AP", Font, XBrushes.Black, new XRect(190 + w, 97, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("APP", Font, XBrushes.Black, new XRect(234 + w, 97, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("APB", Font, XBrushes.Black, new XRect(272 + w, 97, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("APT", Font, XBrushes.Black, new XRect(316 + w, 97, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("VE", Font, XBrushes.Black, new XRect(370 + w, 97, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("VEP", Font, XBrushes.Black, new XRect(414 + w, 97, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("VEB", Font, XBrushes.Black, new XRect(455 + w, 97, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("VET", Font, XBrushes.Black, new XRect(500 + w, 97, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("LP", Font, XBrushes.Black, new XRect(546 + w, 97, page.Width, page.Height), XStringFormats.TopLeft);

                // Same 26-row read of r.Xlsctjbs, with the same index exception if fewer than 26
                // entries exist.
                for (int i = 0; i < 26; i++)
                {
                    g1.DrawString(r.Xlsctjbs[i].Sjd.ToString(), Font, XBrushes.Black, new XRect(15 + w, 112 + i * 15, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlsctjbs[i].Min.ToString(), Font, XBrushes.Black, new XRect(60 + w, 112 + i * 15, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlsctjbs[i].Max.ToString(), Font, XBrushes.Black, new XRect(105 + w, 112 + i * 15, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlsctjbs[i].Avg.ToString(), Font, XBrushes.Black, new XRect(150 + w, 112 + i * 15, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlsctjbs[i].Ssz.ToString(), Font, XBrushes.Black, new XRect(190 + w, 112 + i * 15, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlsctjbs[i].Sszcd.ToString(), Font, XBrushes.Black, new XRect(234 + w, 112 + i * 15, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlsctjbs[i].Ssel.ToString(), Font, XBrushes.Black, new XRect(272 + w, 112 + i * 15, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlsctjbs[i].Sssl.ToString(), Font, XBrushes.Black, new XRect(316 + w, 112 + i * 15, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlsctjbs[i].Sz.ToString(), Font, XBrushes.Black, new XRect(372 + w, 112 + i * 15, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlsctjbs[i].Szcd.ToString(), Font, XBrushes.Black, new XRect(415 + w, 112 + i * 15, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlsctjbs[i].Sel.ToString(), Font, XBrushes.Black, new XRect(455 + w, 112 + i * 15, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlsctjbs[i].Ssl.ToString(), Font, XBrushes.Black, new XRect(500 + w, 112 + i * 15, page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlsctjbs[i].Cjx.ToString(), Font, XBrushes.Black, new XRect(546 + w, 112 + i * 15, page.Width, page.Height), XStringFormats.TopLeft);
                }

                // As in the Chinese branch, the total row takes minimum, maximum and average from
                // the report summary.
                g1.DrawString("Tot24", Font, XBrushes.Black, new XRect(15 + w, 502, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString(r.Dtxd.Zdxl, Font, XBrushes.Black, new XRect(60 + w, 502, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString(r.Dtxd.Zgxl, Font, XBrushes.Black, new XRect(105 + w, 502, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString(r.Dtxd.Pjxl, Font, XBrushes.Black, new XRect(150 + w, 502, page.Width, page.Height), XStringFormats.TopLeft);

                int total;

                // The totals follow the same rules as above: null counts as zero, text that is not
                // a number throws, and the second line is the total per thousand beats.
                total = 0;
                for (int i = 0; i < 26; i++)
                {
                    total += Convert.ToInt32(r.Xlsctjbs[i].Ssz);
                }
                // The Ssz total and its rate go at x 195, in the same spots as in the Chinese
                // table.
                g1.DrawString(total.ToString(), Font, XBrushes.Black, new XRect(190 + w, 502, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString(string.Format("{0}", Math.Round(Convert.ToDouble(total) * 1000 / Convert.ToDouble(r.Dtxd.Xbgs), 2)), Font, XBrushes.Black, new XRect(190 + w, 517, page.Width, page.Height), XStringFormats.TopLeft);

                total = 0;
                for (int i = 0; i < 26; i++)
                {
                    total += Convert.ToInt32(r.Xlsctjbs[i].Sszcd);
                }
                g1.DrawString(total.ToString(), Font, XBrushes.Black, new XRect(234 + w, 502, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString(string.Format("{0}", Math.Round(Convert.ToDouble(total) * 1000 / Convert.ToDouble(r.Dtxd.Xbgs), 2)), Font, XBrushes.Black, new XRect(234 + w, 517, page.Width, page.Height), XStringFormats.TopLeft);

                total = 0;
                for (int i = 0; i < 26; i++)
                {
                    total += Convert.ToInt32(r.Xlsctjbs[i].Ssel);
                }
                g1.DrawString(total.ToString(), Font, XBrushes.Black, new XRect(272 + w, 502, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString(string.Format("{0}", Math.Round(Convert.ToDouble(total) * 1000 / Convert.ToDouble(r.Dtxd.Xbgs), 2)), Font, XBrushes.Black, new XRect(272 + w, 517, page.Width, page.Height), XStringFormats.TopLeft);

                total = 0;
                for (int i = 0; i < 26; i++)
                {
                    total += Convert.ToInt32(r.Xlsctjbs[i].Sssl);
                }
                g1.DrawString(total.ToString(), Font, XBrushes.Black, new XRect(316 + w, 502, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString(string.Format("{0}", Math.Round(Convert.ToDouble(total) * 1000 / Convert.ToDouble(r.Dtxd.Xbgs), 2)), Font, XBrushes.Black, new XRect(316 + w, 517, page.Width, page.Height), XStringFormats.TopLeft);

                total = 0;
                for (int i = 0; i < 26; i++)
                {
                    total += Convert.ToInt32(r.Xlsctjbs[i].Sz);
                }
                g1.DrawString(total.ToString(), Font, XBrushes.Black, new XRect(372 + w, 502, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString(string.Format("{0}", Math.Round(Convert.ToDouble(total) * 1000 / Convert.ToDouble(r.Dtxd.Xbgs), 2)), Font, XBrushes.Black, new XRect(372 + w, 517, page.Width, page.Height), XStringFormats.TopLeft);

                total = 0;
                for (int i = 0; i < 26; i++)
                {
                    total += Convert.ToInt32(r.Xlsctjbs[i].Szcd);
                }
                g1.DrawString(total.ToString(), Font, XBrushes.Black, new XRect(415 + w, 502, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString(string.Format("{0}", Math.Round(Convert.ToDouble(total) * 1000 / Convert.ToDouble(r.Dtxd.Xbgs), 2)), Font, XBrushes.Black, new XRect(415 + w, 517, page.Width, page.Height), XStringFormats.TopLeft);

                total = 0;
                for (int i = 0; i < 26; i++)
                {
                    total += Convert.ToInt32(r.Xlsctjbs[i].Sel);
                }
                g1.DrawString(total.ToString(), Font, XBrushes.Black, new XRect(455 + w, 502, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString(string.Format("{0}", Math.Round(Convert.ToDouble(total) * 1000 / Convert.ToDouble(r.Dtxd.Xbgs), 2)), Font, XBrushes.Black, new XRect(455 + w, 517, page.Width, page.Height), XStringFormats.TopLeft);

                total = 0;
                for (int i = 0; i < 26; i++)
                {
                    total += Convert.ToInt32(r.Xlsctjbs[i].Ssl);
                }
                g1.DrawString(total.ToString(), Font, XBrushes.Black, new XRect(500 + w, 502, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString(string.Format("{0}", Math.Round(Convert.ToDouble(total) * 1000 / Convert.ToDouble(r.Dtxd.Xbgs), 2)), Font, XBrushes.Black, new XRect(500 + w, 517, page.Width, page.Height), XStringFormats.TopLeft);

                total = 0;
                for (int i = 0; i < 26; i++)
                {
                    total += Convert.ToInt32(r.Xlsctjbs[i].Cjx);
                }
                g1.DrawString(total.ToString(), Font, XBrushes.Black, new XRect(546 + w, 502, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString(string.Format("{0}", Math.Round(Convert.ToDouble(total) * 1000 / Convert.ToDouble(r.Dtxd.Xbgs), 2)), Font, XBrushes.Black, new XRect(546 + w, 517, page.Width, page.Height), XStringFormats.TopLeft);

                // The ‰ sign labels the rate row in place of the Chinese text.
                g1.DrawString("‰", Font, XBrushes.Black, new XRect(15 + w, 517, page.Width, page.Height), XStringFormats.TopLeft);

                // This title rectangle starts at x 15 without w. It is centered 15 points right of
                // the page center, 5 points left of the Chinese title.
                g1.DrawString("ECG Events", TitleFont, XBrushes.Black, new XRect(15, 540, page.Width, page.Height), XStringFormats.TopCenter);

                // Same rule count as the Chinese list: min(count, 16) + 2 lines starting at y 555.
                for (int i = 0; i < Math.Min(r.Xdpds.Count, 16) + 2; i++)
                {
                    g1.DrawLine(pen, new XPoint(10 + w, 555 + i * 15), new XPoint(585 + w, 555 + i * 15));
                }

                g1.DrawLine(pen, new XPoint(200 + w, 555), new XPoint(200 + w, 570 + Math.Min(r.Xdpds.Count, 16) * 15));

                // English headings at y 557, in the same positions as the Chinese ones.
                g1.DrawString("Time", Font, XBrushes.Black, new XRect(15 + w, 557, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("Events", Font, XBrushes.Black, new XRect(290 + w, 557, page.Width, page.Height), XStringFormats.TopLeft);

                // Paged as the Chinese table.
                XGraphics ge = g1;
                double y = 572;
                // The same 16 rows fit on the first page, and 49 on each added page.
                for (int i = 0; i < r.Xdpds.Count; i++, y += 15)
                {
                    if (y > 800) { ge = XGraphics.FromPdfPage(page.Owner.AddPage()); y = 80; }
                    ge.DrawString(string.Format("{0}", p.StartTime.AddSeconds(Convert.ToDouble(r.Xdpds[i].Bxqd / 100))), Font, XBrushes.Black, new XRect(15 + w, y, page.Width, page.Height), XStringFormats.TopLeft);
                    ge.DrawString(r.Xdpds[i].Zdmc ?? "", Font, XBrushes.Black, new XRect(200 + w, y, page.Width, page.Height), XStringFormats.TopLeft);
                }

                // Footer on the first page, drawn through g1 like the Chinese one.
                g1.DrawString("Arrhythmia、Events", Font, XBrushes.Black, new XRect(15 + w, 822, page.Width, page.Height), XStringFormats.TopLeft);
            }
        }

        /// <summary>
        /// 报告
        /// </summary>
        /// <param name="r"></param>
        /// <param name="p"></param>
        /// <param name="g1"></param>
        /// <param name="page"></param>
        public void Pdf3(EcgReport r, EcgPatientModel p, XGraphics g1, PdfPage page)
        {
            // Both branches share one layout. Only the titles, column heading "Time", and
            // explanatory notes differ by language.
            if (!rs.En)
            {
                // The variability page has no header block. The patient name and date go on the
                // line at y 60, as on the arrhythmia page.
                g1.DrawString(rs.Header, HeaderFont, XBrushes.Black, new XRect(0, 20, page.Width, page.Height), XStringFormats.TopCenter);
                g1.DrawString("心率变异性分析", HeaderFont, XBrushes.Black, new XRect(0, 40, page.Width, page.Height), XStringFormats.TopCenter);

                g1.DrawString("姓名：" + p.Name, Font, XBrushes.Black, new XRect(15 + w, 60, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("检查日期：" + p.StartTime.ToShortDateString(), Font, XBrushes.Black, new XRect(450 + w, 60, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawLine(pen, new XPoint(10 + w, 75), new XPoint(585 + w, 75));
                g1.DrawLine(pen, new XPoint(10 + w, 820), new XPoint(585 + w, 820));
                g1.DrawLine(pen, new XPoint(10 + w, 75), new XPoint(10 + w, 820));
                g1.DrawLine(pen, new XPoint(585 + w, 75), new XPoint(585 + w, 820));

                g1.DrawString("心率变异统计表", TitleFont, XBrushes.Black, new XRect(0, 80, page.Width, page.Height), XStringFormats.TopCenter);
                // Variability table: 28 horizontal rules from y 95 to 500 give 27 bands, the
                // heading row plus 26 data rows. Unlike Pdf2 it has no total row.
                for (int i = 0; i < 28; i++)
                {
                    g1.DrawLine(pen, new XPoint(10 + w, 95 + i * 15), new XPoint(585 + w, 95 + i * 15));
                }

                // Nine vertical rules at x 55 to 535, 60 points apart, make ten columns.
                for (int i = 0; i < 9; i++)
                {
                    g1.DrawLine(pen, new XPoint(50 + w + i * 60, 95), new XPoint(50 + w + i * 60, 500));
                }


                // Column headings use the 9-point MFont at y 98; the cell values below use the
                // 10-point Font.
                g1.DrawString("时间", MFont, XBrushes.Black, new XRect(15 + w, 98, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("HR(bmp)", MFont, XBrushes.Black, new XRect(65 + w, 98, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("NN(ms)", MFont, XBrushes.Black, new XRect(125 + w, 98, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("SDNN(ms)", MFont, XBrushes.Black, new XRect(180 + w, 98, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("SDANN(ms)", MFont, XBrushes.Black, new XRect(235 + w, 98, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("RMSSD(ms)", MFont, XBrushes.Black, new XRect(300 + w, 98, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("SDNNindex(ms)", MFont, XBrushes.Black, new XRect(350 + w, 98, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("SDSD(ms)", MFont, XBrushes.Black, new XRect(415 + w, 98, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("NN50(个)", MFont, XBrushes.Black, new XRect(475 + w, 98, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("PNN50(50%)", MFont, XBrushes.Black, new XRect(532 + w, 98, page.Width, page.Height), XStringFormats.TopLeft);

                // Reads exactly 26 entries of r.Xlbytjbs, at y 113 to 488. Every cell is a string
                // printed as stored, with null shown as empty, so no value parsing happens here. A
                // shorter collection still throws an index exception.
                for (int i = 0; i < 26; i++)
                {
                    g1.DrawString(r.Xlbytjbs[i].Sj ?? "", Font, XBrushes.Black, new XRect(15 + w, 113 + (15 * i), page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlbytjbs[i].Hr ?? "", Font, XBrushes.Black, new XRect(65 + w, 113 + (15 * i), page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlbytjbs[i].Nn ?? "", Font, XBrushes.Black, new XRect(125 + w, 113 + (15 * i), page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlbytjbs[i].Sdnn ?? "", Font, XBrushes.Black, new XRect(180 + w, 113 + (15 * i), page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlbytjbs[i].Sdann ?? "", Font, XBrushes.Black, new XRect(235 + w, 113 + (15 * i), page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlbytjbs[i].Rmssd ?? "", Font, XBrushes.Black, new XRect(300 + w, 113 + (15 * i), page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlbytjbs[i].Sdnni ?? "", Font, XBrushes.Black, new XRect(350 + w, 113 + (15 * i), page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlbytjbs[i].Sdsd ?? "", Font, XBrushes.Black, new XRect(415 + w, 113 + (15 * i), page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlbytjbs[i].Nn50 ?? "", Font, XBrushes.Black, new XRect(475 + w, 113 + (15 * i), page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlbytjbs[i].Pnn50 ?? "", Font, XBrushes.Black, new XRect(532 + w, 113 + (15 * i), page.Width, page.Height), XStringFormats.TopLeft);
                }

                // Overall variability values from the report summary, five across at x 20, 140,
                // 260, 380 and 500 (with w), between rules at 520 and 540.
                g1.DrawString("心率变异", TitleFont, XBrushes.Black, new XRect(0, 505, page.Width, page.Height), XStringFormats.TopCenter);
                g1.DrawLine(pen, new XPoint(10 + w, 520), new XPoint(585 + w, 520));
                g1.DrawString("SDNN：" + r.Dtxd.Sdnn, Font, XBrushes.Black, new XRect(15 + w, 525, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("SDANN index：" + r.Dtxd.Sdannindex, Font, XBrushes.Black, new XRect(135 + w, 525, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("SDNN index：" + r.Dtxd.Sdnnindex, Font, XBrushes.Black, new XRect(255 + w, 525, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("RMSSD：" + r.Dtxd.Rmssd, Font, XBrushes.Black, new XRect(375 + w, 525, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("PNN50：" + r.Dtxd.Pnn50, Font, XBrushes.Black, new XRect(495 + w, 525, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawLine(pen, new XPoint(10 + w, 540), new XPoint(585 + w, 540));
                // The notes are fixed text at 20-point steps starting at y 545; the Chinese notes
                // end at 785. Indented lines continue the entry above them.
                g1.DrawString("说明：HR:正常心搏的心率.", Font, XBrushes.Black, new XRect(15 + w, 545, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("SDNN:全部正常窦性心搏间期（NN）的标准差.", Font, XBrushes.Black, new XRect(45 + w, 565, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("SDANN:全程按五分钟分成连续的时间段，每个时间段的平均值的标准差", Font, XBrushes.Black, new XRect(45 + w, 585, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("      年龄为20至49岁参考值：40-240（ms）；年龄为50至69岁参考值：40-185（ms）.", Font, XBrushes.Black, new XRect(45 + w, 605, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("RMSSD:全程相邻NN间期差的均方根值.", Font, XBrushes.Black, new XRect(45 + w, 625, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("      年龄为20至49岁参考值：9-92（ms）；年龄为50至69岁参考值：8.4-104（ms）.", Font, XBrushes.Black, new XRect(45 + w, 645, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("SDNN index:全程每5分钟的NN间期标准差的平均值.", Font, XBrushes.Black, new XRect(45 + w, 665, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("SDSD:全部相邻NN间期差的标准差.", Font, XBrushes.Black, new XRect(45 + w, 685, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("NN50:相邻NN间期之差大于50ms的心搏数量.", Font, XBrushes.Black, new XRect(45 + w, 705, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("     年龄为20至49岁参考值：1-159（个）；年龄为50至69岁参考值：1-108（个）.", Font, XBrushes.Black, new XRect(45 + w, 725, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("说明：HR:正常心搏的心率.", Font, XBrushes.Black, new XRect(45 + w, 745, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("PNN50:NN50与总NN间期个数的百分比.", Font, XBrushes.Black, new XRect(45 + w, 765, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("      年龄为20至49岁参考值：0.21-54（%）；年龄为50至69岁参考值：0.23-36（%）.", Font, XBrushes.Black, new XRect(45 + w, 785, page.Width, page.Height), XStringFormats.TopLeft);
                // Footer label under the frame at y 822, the same spot Pdf1 and Pdf2 use.
                g1.DrawString("心率变异分析", Font, XBrushes.Black, new XRect(15 + w, 822, page.Width, page.Height), XStringFormats.TopLeft);
            }
            else
            {
                g1.DrawString("Lakeside Heart Monitoring Unit", HeaderFont, XBrushes.Black, new XRect(0, 20, page.Width, page.Height), XStringFormats.TopCenter);
                // The English title replaces the second Chinese heading; the first line is fixed
                // text instead of rs.Header.
                g1.DrawString("HRV Analysis", HeaderFont, XBrushes.Black, new XRect(0, 40, page.Width, page.Height), XStringFormats.TopCenter);

                g1.DrawString("Name：" + p.Name, Font, XBrushes.Black, new XRect(15 + w, 60, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("Date：" + p.StartTime.ToShortDateString(), Font, XBrushes.Black, new XRect(450 + w, 60, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawLine(pen, new XPoint(10 + w, 75), new XPoint(585 + w, 75));
                g1.DrawLine(pen, new XPoint(10 + w, 820), new XPoint(585 + w, 820));
                g1.DrawLine(pen, new XPoint(10 + w, 75), new XPoint(10 + w, 820));
                g1.DrawLine(pen, new XPoint(585 + w, 75), new XPoint(585 + w, 820));

                g1.DrawString("Heart Rate Variability", TitleFont, XBrushes.Black, new XRect(0, 80, page.Width, page.Height), XStringFormats.TopCenter);
                // Same 28 by 9 rule grid as the Chinese table.
                for (int i = 0; i < 28; i++)
                {
                    g1.DrawLine(pen, new XPoint(10 + w, 95 + i * 15), new XPoint(585 + w, 95 + i * 15));
                }

                for (int i = 0; i < 9; i++)
                {
                    g1.DrawLine(pen, new XPoint(50 + w + i * 60, 95), new XPoint(50 + w + i * 60, 500));
                }


                g1.DrawString("Time", MFont, XBrushes.Black, new XRect(15 + w, 98, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("HR(bmp)", MFont, XBrushes.Black, new XRect(65 + w, 98, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("NN(ms)", MFont, XBrushes.Black, new XRect(125 + w, 98, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("SDNN(ms)", MFont, XBrushes.Black, new XRect(180 + w, 98, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("SDANN(ms)", MFont, XBrushes.Black, new XRect(235 + w, 98, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("RMSSD(ms)", MFont, XBrushes.Black, new XRect(300 + w, 98, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("SDNNindex(ms)", MFont, XBrushes.Black, new XRect(350 + w, 98, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("SDSD(ms)", MFont, XBrushes.Black, new XRect(415 + w, 98, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("NN50(个)", MFont, XBrushes.Black, new XRect(475 + w, 98, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("PNN50(50%)", MFont, XBrushes.Black, new XRect(532 + w, 98, page.Width, page.Height), XStringFormats.TopLeft);

                // Same 26-row read with null shown as empty, as in the Chinese branch.
                for (int i = 0; i < 26; i++)
                {
                    g1.DrawString(r.Xlbytjbs[i].Sj ?? "", Font, XBrushes.Black, new XRect(15 + w, 113 + (15 * i), page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlbytjbs[i].Hr ?? "", Font, XBrushes.Black, new XRect(65 + w, 113 + (15 * i), page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlbytjbs[i].Nn ?? "", Font, XBrushes.Black, new XRect(125 + w, 113 + (15 * i), page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlbytjbs[i].Sdnn ?? "", Font, XBrushes.Black, new XRect(180 + w, 113 + (15 * i), page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlbytjbs[i].Sdann ?? "", Font, XBrushes.Black, new XRect(235 + w, 113 + (15 * i), page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlbytjbs[i].Rmssd ?? "", Font, XBrushes.Black, new XRect(300 + w, 113 + (15 * i), page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlbytjbs[i].Sdnni ?? "", Font, XBrushes.Black, new XRect(350 + w, 113 + (15 * i), page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlbytjbs[i].Sdsd ?? "", Font, XBrushes.Black, new XRect(415 + w, 113 + (15 * i), page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlbytjbs[i].Nn50 ?? "", Font, XBrushes.Black, new XRect(475 + w, 113 + (15 * i), page.Width, page.Height), XStringFormats.TopLeft);
                    g1.DrawString(r.Xlbytjbs[i].Pnn50 ?? "", Font, XBrushes.Black, new XRect(532 + w, 113 + (15 * i), page.Width, page.Height), XStringFormats.TopLeft);
                }

                // Same summary row and rules as the Chinese branch, from the same Dtxd fields.
                g1.DrawString("Heart Rate Variability", TitleFont, XBrushes.Black, new XRect(0, 505, page.Width, page.Height), XStringFormats.TopCenter);
                g1.DrawLine(pen, new XPoint(10 + w, 520), new XPoint(585 + w, 520));
                g1.DrawString("SDNN：" + r.Dtxd.Sdnn, Font, XBrushes.Black, new XRect(15 + w, 525, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("SDANN index：" + r.Dtxd.Sdannindex, Font, XBrushes.Black, new XRect(135 + w, 525, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("SDNN index：" + r.Dtxd.Sdnnindex, Font, XBrushes.Black, new XRect(255 + w, 525, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("RMSSD：" + r.Dtxd.Rmssd, Font, XBrushes.Black, new XRect(375 + w, 525, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("PNN50：" + r.Dtxd.Pnn50, Font, XBrushes.Black, new XRect(495 + w, 525, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawLine(pen, new XPoint(10 + w, 540), new XPoint(585 + w, 540));
                // The English notes need two more lines than the Chinese ones, so the last starts
                // at 805, 15 points above the frame line.
                g1.DrawString("Commentary:HR:Heart rate of normal heart beat.", Font, XBrushes.Black, new XRect(15 + w, 545, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("NN:RR interval of normal heart beat.", Font, XBrushes.Black, new XRect(45 + w, 565, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("SDNN:Standard deviation of all normal sinus beat intervals (NN).", Font, XBrushes.Black, new XRect(45 + w, 585, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("SDANN:The whole process is divided into continuous time periods according to five minutes, and the", Font, XBrushes.Black, new XRect(45 + w, 605, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("      standard deviation of the average value of each time period.", Font, XBrushes.Black, new XRect(45 + w, 625, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("      Reference values for ages 20 to 49:40-240(ms);Reference values for ages 50 to 69:40-185(ms).", Font, XBrushes.Black, new XRect(45 + w, 645, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("RMSSD:Root mean square value of NN interval difference in the whole process.", Font, XBrushes.Black, new XRect(45 + w, 665, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("      Reference values for ages 20 to 49:9-92(ms);Reference values for ages 50 to 69:8.4-104(ms).", Font, XBrushes.Black, new XRect(45 + w, 685, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("SDNN index:Mean value of standard deviation of NN interval every 5 minutes in the whole process.", Font, XBrushes.Black, new XRect(45 + w, 705, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("SDSD:Standard deviation of all adjacent NN interval differences.", Font, XBrushes.Black, new XRect(45 + w, 725, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("NN50:Number of beats with difference between adjacent NN intervals greater than 50ms.", Font, XBrushes.Black, new XRect(45 + w, 745, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("     Reference values for ages 20 to 49:1-159;Reference values for ages 50 to 69:1-108.", Font, XBrushes.Black, new XRect(45 + w, 765, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("PNN50:Percentage of NN50 and total NN intervals.", Font, XBrushes.Black, new XRect(45 + w, 785, page.Width, page.Height), XStringFormats.TopLeft);
                g1.DrawString("      Reference values for ages 20 to 49:0.21-54(%);Reference values for ages 50 to 69:0.23-36(%).", Font, XBrushes.Black, new XRect(45 + w, 805, page.Width, page.Height), XStringFormats.TopLeft);
                // English footer at y 822.
                g1.DrawString("HRV Analysis", Font, XBrushes.Black, new XRect(15 + w, 822, page.Width, page.Height), XStringFormats.TopLeft);
            }
        }

      

        #endregion
       
        /// <summary>
        /// 心电图
        /// </summary>
        public Image XdpdImg(Model.V1.Xdpd x, Model.ECG.EcgPatientModel p, Graphics g, int fdbs, int n)
        {
            // Canvas of 820 by 1140 units times fdbs; S4 passes 2, giving 1640 by 2280 pixels. The
            // Graphics argument only lends its resolution to the bitmap and is then replaced by a
            // Graphics on it, so nothing is drawn on the caller's surface.
            Image img = new System.Drawing.Bitmap(820 * fdbs, 1140 * fdbs, g);
            g = Graphics.FromImage(img);

            // Layout values in bitmap pixels, all scaled by fdbs: xoff and xoff2 are the left
            // margin (10 at fdbs 2), and hang is the top of the grid (240 at fdbs 2).
            int xoff = 5 * fdbs;
            int yoff = 50 * fdbs;
            int xoff2 = 5 * fdbs;
            int hang = 120 * fdbs;
            // Half-pixel black pen for traces and grid lines alike.
            Pen p1 = new Pen(System.Drawing.Color.Black, 0.5f);
            // Point buffer shared by all leads. Each loop writes index j before drawing from j - 1
            // to j, so no point from the previous lead is ever used.
            Point[] pppp = new System.Drawing.Point[9600];

            string[] Result = x.HolterData.Split(new char[] { '@' });

            #region 导联I

            // Every lead plots samples 0 to 799, so each parsed array needs at least 800 values;
            // extra values are ignored. x advances fdbs pixels per sample, 1600 pixels in all at
            // fdbs 2.
            int[] ecgdata1 = new Format().ConvertStringToIntArray(Result[0], ';');
            for (int j = 0; j <= 799; j++)
            {
                // y = 126 * fdbs + hang - (v / 2) * fdbs, so larger samples go up. With fdbs 2 and
                // v 100: 252 + 240 - 100 = 392. Here the halving comes before scaling, so v 101
                // also gives 392, where the other leads' form would give 391.
                pppp[j] = new System.Drawing.Point(j * fdbs + xoff2, 126 * fdbs - (ecgdata1[j] / 2) * fdbs + hang);
                // At j = 0 there is no previous point, so the lead name is written instead of a
                // segment. Segments start at j = 1.
                if (j == 0) g.DrawString("I", new System.Drawing.Font("宋体", (12 * fdbs), FontStyle.Bold), Brushes.Black, xoff2, (fdbs * 140));
                else g.DrawLine(p1, pppp[j - 1], pppp[j]);
            }

            #endregion

            #region 导联II

            // Lead II is parsed from the second part and drawn around a base of 206 * fdbs + hang,
            // scaling before halving: fdbs * v / 2.
            int[] ecgdata2 = new Format().ConvertStringToIntArray(Result[1], ';');
            for (int j = 0; j <= 799; j++)
            {
                pppp[j] = new System.Drawing.Point(fdbs * j + xoff2, fdbs * 206 + hang - fdbs * (ecgdata2[j]) / 2);
                if (j == 0) g.DrawString("II", new System.Drawing.Font("宋体", (12 * fdbs), FontStyle.Bold), Brushes.Black, xoff2, (fdbs * 221));
                else
                    g.DrawLine(p1, pppp[j - 1], pppp[j]);
            }

            #endregion

            #region 导联III

            for (int j = 0; j <= 799; j++)
            {
                pppp[j] = new System.Drawing.Point(fdbs * j + xoff2, fdbs * 356 + hang - fdbs * (ecgdata2[j] - ecgdata1[j] + 255) / 2);
                if (j == 0) g.DrawString("III", new System.Drawing.Font("宋体", (12 * fdbs), FontStyle.Bold), Brushes.Black, xoff2, (fdbs * 302));
                else g.DrawLine(p1, pppp[j - 1], pppp[j]);
            }

            #endregion

            #region 导联AVF

            // AVF uses II - I / 2, the usual derivation, plus 127, with integer division on I / 2.
            // For I 40, II 100, fdbs 2: 2 * (100 - 20 + 127) / 2 = 207 above 1032, so y = 825.
            for (int j = 0; j <= 799; j++)
            {
                pppp[j] = new System.Drawing.Point(fdbs * j + xoff2, fdbs * 396 + hang - fdbs * (ecgdata2[j] - ecgdata1[j] / 2 + 127) / 2);
                if (j == 0) g.DrawString("AVF", new System.Drawing.Font("宋体", (12 * fdbs), FontStyle.Bold), Brushes.Black, xoff2, (fdbs * 383));
                else g.DrawLine(p1, pppp[j - 1], pppp[j]);
            }

            #endregion

            #region 导联AVL

            // AVL swaps the roles: I - II / 2 + 127. For I 40, II 100, fdbs 2: 2 * (40 - 50 + 127)
            // / 2 = 117 above 1192, so y = 1075.
            for (int j = 0; j <= 799; j++)
            {
                pppp[j] = new System.Drawing.Point(fdbs * j + xoff2, fdbs * 476 + hang - fdbs * (ecgdata1[j] - ecgdata2[j] / 2 + 127) / 2);
                if (j == 0) g.DrawString("AVL", new System.Drawing.Font("宋体", (12 * fdbs), FontStyle.Bold), Brushes.Black, xoff2, (fdbs * 464));
                else g.DrawLine(p1, pppp[j - 1], pppp[j]);
            }

            #endregion

            #region 导联AVR

            // AVR adds its term instead of subtracting, so the trace is drawn inverted, matching
            // the usual -(I + II) / 2. For I 40, II 100, fdbs 2: 2 * (70 + 255) / 2 = 325 below
            // 780 (270 * 2 + 240), so y = 1105.
            for (int j = 0; j <= 799; j++)
            {
                pppp[j] = new System.Drawing.Point(fdbs * j + xoff2, fdbs * 270 + hang + fdbs * ((ecgdata1[j] + ecgdata2[j]) / 2 + 255) / 2);
                if (j == 0) g.DrawString("AVR", new System.Drawing.Font("宋体", (12 * fdbs), FontStyle.Bold), Brushes.Black, xoff2, (fdbs * 545));
                else g.DrawLine(p1, pppp[j - 1], pppp[j]);
            }

            #endregion

            #region 导联v1

            // V1 to V6 come straight from parts 2 to 7, each scaled fdbs * v / 2 around its own
            // base: 606, 686, 776, 866, 946 and 1026 times fdbs, plus hang.
            int[] ecgdata7 = new Format().ConvertStringToIntArray(Result[2], ';');
            for (int j = 0; j <= 799; j++)
            {
                pppp[j] = new System.Drawing.Point(fdbs * j + xoff2, fdbs * 606 + hang - fdbs * (ecgdata7[j]) / 2);
                if (j == 0) g.DrawString("V1", new System.Drawing.Font("宋体", (12 * fdbs), FontStyle.Bold), Brushes.Black, xoff2, (fdbs * 626));
                else
                    g.DrawLine(p1, pppp[j - 1], pppp[j]);
            }

            #endregion

            #region 导联v2

            int[] ecgdata8 = new Format().ConvertStringToIntArray(Result[3], ';');
            for (int j = 0; j <= 799; j++)
            {
                pppp[j] = new System.Drawing.Point(fdbs * j + xoff2, fdbs * 686 + hang - fdbs * (ecgdata8[j]) / 2);
                if (j == 0) g.DrawString("V2", new System.Drawing.Font("宋体", (12 * fdbs), FontStyle.Bold), Brushes.Black, xoff2, (fdbs * 707));
                else g.DrawLine(p1, pppp[j - 1], pppp[j]);
            }

            #endregion

            #region 导联v3

            int[] ecgdata9 = new Format().ConvertStringToIntArray(Result[4], ';');
            for (int j = 0; j <= 799; j++)
            {
                pppp[j] = new System.Drawing.Point(fdbs * j + xoff2, fdbs * 776 + hang - fdbs * (ecgdata9[j]) / 2);
                if (j == 0) g.DrawString("V3", new System.Drawing.Font("宋体", (12 * fdbs), FontStyle.Bold), Brushes.Black, xoff2, (fdbs * 788));
                else
                    g.DrawLine(p1, pppp[j - 1], pppp[j]);
            }

            #endregion

            #region 导联v4

            int[] ecgdata10 = new Format().ConvertStringToIntArray(Result[5], ';');
            for (int j = 0; j <= 799; j++)
            {
                pppp[j] = new System.Drawing.Point(fdbs * j + xoff2, fdbs * 866 + hang - fdbs * (ecgdata10[j]) / 2);
                if (j == 0) g.DrawString("V4", new System.Drawing.Font("宋体", (12 * fdbs), FontStyle.Bold), Brushes.Black, xoff2, (fdbs * 869));
                else g.DrawLine(p1, pppp[j - 1], pppp[j]);
            }

            #endregion

            #region 导联v5

            int[] ecgdata11 = new Format().ConvertStringToIntArray(Result[6], ';');
            for (int j = 0; j <= 799; j++)
            {
                pppp[j] = new System.Drawing.Point(fdbs * j + xoff2, fdbs * 946 + hang - fdbs * (ecgdata11[j]) / 2);
                if (j == 0) g.DrawString("V5", new System.Drawing.Font("宋体", (12 * fdbs), FontStyle.Bold), Brushes.Black, xoff2, (fdbs * 950));
                else g.DrawLine(p1, pppp[j - 1], pppp[j]);
            }

            #endregion

            #region 导联v6

            int[] ecgdata12 = new Format().ConvertStringToIntArray(Result[7], ';');
            for (int j = 0; j <= 799; j++)
            {
                pppp[j] = new System.Drawing.Point(fdbs * j + xoff2, fdbs * 1026 + hang - fdbs * (ecgdata12[j]) / 2);
                if (j == 0) g.DrawString("V6", new System.Drawing.Font("宋体", (12 * fdbs), FontStyle.Bold), Brushes.Black, xoff2, (fdbs * 1031));
                else g.DrawLine(p1, pppp[j - 1], pppp[j]);
            }

            #endregion

            // Text is drawn after the traces. Title lines sit at 30 and 60 times fdbs; name, event
            // and time at 100 * fdbs; the scale note at 120 * fdbs, where the grid begins. The
            // footer sits at 1105 * fdbs, just below the grid bottom at 1100 * fdbs.
            if (rs.En == false)
            {
                g.DrawString(string.Format("{0}", rs.Header), new System.Drawing.Font("宋体", fdbs * 15), Brushes.Black, fdbs * 300, fdbs * 30);
                g.DrawString(string.Format("多导联同步长程HOLTER心电事件片段图"), new System.Drawing.Font("宋体", fdbs * 15), Brushes.Black, fdbs * 205, fdbs * 60);
                g.DrawString(string.Format("姓名：{0}", p.Name), new System.Drawing.Font("宋体", fdbs * 12), Brushes.Black, xoff2, fdbs * 100);
                // The event time is StartTime plus Bxqd / 100 seconds, printed at x 615 * fdbs
                // with the culture's default format. The event name sits between it and the
                // patient name, at 205 * fdbs.
                g.DrawString(string.Format("时间：{0}", p.StartTime.AddSeconds(Convert.ToDouble(x.Bxqd / 100))), new System.Drawing.Font("宋体", fdbs * 11), Brushes.Black, xoff + fdbs * 610, fdbs * 100);
                g.DrawString(string.Format("事件：{0}", x.Zdmc), new System.Drawing.Font("宋体", fdbs * 11), Brushes.Black, xoff + fdbs * 200, fdbs * 100);
                g.DrawString(string.Format("1mv=10mm(1:1)"), new System.Drawing.Font("宋体", fdbs * 10), Brushes.Black, xoff2, fdbs * 120);
                // The page number is n + 1, so S4's first event (n = 0) shows page 1, matching the
                // PDF page order.
                g.DrawString(string.Format("第{0}页", n + 1), new System.Drawing.Font("宋体", fdbs * 12), Brushes.Black, xoff2 + fdbs * 750, fdbs * 1040 + 50 * fdbs + 15 * fdbs);
                g.DrawString(string.Format("{0}", "心电事件片段图"), new System.Drawing.Font("宋体", fdbs * 10), Brushes.Black, xoff, fdbs * 1040 + 50 * fdbs + 15 * fdbs);
            }
            else
            {
                // The English header uses the same positions, except the long second title line,
                // which starts at 105 * fdbs instead of 205 * fdbs.
                g.DrawString("Lakeside Heart Monitoring Unit", new System.Drawing.Font("宋体", fdbs * 15), Brushes.Black, fdbs * 300, fdbs * 30);
                g.DrawString(string.Format("Multi lead synchronous long-term HOLTER dynamic ECG report"), new System.Drawing.Font("宋体", fdbs * 15), Brushes.Black, fdbs * 105, fdbs * 60);
                g.DrawString("Name：" + p.Name, new System.Drawing.Font("宋体", fdbs * 12), Brushes.Black, xoff2, fdbs * 100);
                g.DrawString(string.Format("Time：{0}", p.StartTime.AddSeconds(Convert.ToDouble(x.Bxqd / 100))), new System.Drawing.Font("宋体", fdbs * 11), Brushes.Black, xoff + fdbs * 610, fdbs * 100);
                g.DrawString(string.Format("Events：{0}", x.Zdmc), new System.Drawing.Font("宋体", fdbs * 11), Brushes.Black, xoff + fdbs * 200, fdbs * 100);
                g.DrawString(string.Format("1mv=10mm(1:1)"), new System.Drawing.Font("宋体", fdbs * 10), Brushes.Black, xoff2, fdbs * 120);
                g.DrawString(string.Format("Page{0}", n + 1), new System.Drawing.Font("宋体", fdbs * 12), Brushes.Black, xoff2 + fdbs * 750, fdbs * 1040 + 50 * fdbs + 15 * fdbs);
                g.DrawString(string.Format("{0}", "Events Chart"), new System.Drawing.Font("宋体", fdbs * 10), Brushes.Black, xoff, fdbs * 1040 + 50 * fdbs + 15 * fdbs);
            }

            // Major grid, drawn over the traces: vertical lines every 20 * fdbs pixels from 0 to
            // 800 * fdbs inclusive, 41 lines over a height of 980 * fdbs below hang. The next loop
            // adds 50 horizontal lines, from 0 to 980 * fdbs, across the same width.
            for (int i = 0; i < 800 * fdbs + 1; i = i + 20 * fdbs)
            {
                g.DrawLine(p1, new Point(i + xoff2, hang), new Point(i + xoff2, hang + fdbs * 980));
            }

            for (int i = 0; i < 980 * fdbs + 1; i = i + 20 * fdbs)
            {
                g.DrawLine(p1, new Point(xoff2, i + hang), new Point(fdbs * 800 + xoff2, i + hang));
            }


            // Minor marks are grey dots, fdbs pixels across, every 4 * fdbs pixels. With fdbs 2
            // the step is 8, and the % test is zero only on every fifth step (0, 40, 80 and so
            // on). Those are the rows and columns the 40-pixel major lines already cover, so dots
            // fill the four steps between them.
            Brush LineColor;
            LineColor = new SolidBrush(Color.FromArgb(103, 103, 103));
            for (int i = 0; i < 980 * fdbs; i = i + 4 * fdbs)
            {
                if (i % 5 * fdbs != 0)
                {
                    for (int j = 0; j < 804 * fdbs; j = j + 4 * fdbs)
                    {
                        if (j % 5 * fdbs != 0) g.FillEllipse(LineColor, j + xoff2 - 1, i + hang, fdbs, fdbs);
                    }
                }
            }

            GC.Collect();
            g.DrawImage(img, 0, 0, 0, 0);

            // The caller owns the returned bitmap; S4 encodes it to PNG once per page.
            return img;
        }

        /// <summary>
        /// ST-T
        /// </summary>
        public Image XdccpdImg(Model.V1.Xdccpd x, Model.ECG.EcgPatientModel p, Graphics g, int fdbs, int n)
        {
            // Paints an ST-T page with the same canvas size, lead layout, scaling formulas, grid
            // and dots as XdpdImg. Only the header and footer texts differ, and no event name is
            // printed.
            Pen p1 = new Pen(System.Drawing.Color.Black, 0.5f);
            Image img = new System.Drawing.Bitmap(820 * fdbs, 1140 * fdbs, g);
            g = Graphics.FromImage(img);

            int xoff = 5 * fdbs;
            int yoff = 50 * fdbs;
            int xoff2 = 5 * fdbs;
            int hang = 120 * fdbs;
            Point[] pppp = new System.Drawing.Point[9600];

            // Same '@' split as XdpdImg, with the same need for 8 parts and at least 800 samples
            // per stored lead.
            string[] Result = x.HolterData.Split(new char[] { '@' });
            #region 导联I

            int[] ecgdata1 = new Format().ConvertStringToIntArray(Result[0], ';');
            for (int j = 0; j <= 799; j++)
            {
                pppp[j] = new System.Drawing.Point(j * fdbs + xoff2, 126 * fdbs - (ecgdata1[j] / 2) * fdbs + hang);
                if (j == 0) g.DrawString("I", new System.Drawing.Font("宋体", (12 * fdbs), FontStyle.Bold), Brushes.Black, xoff2, (fdbs * 140));
                else g.DrawLine(p1, pppp[j - 1], pppp[j]);
            }

            #endregion

            #region 导联II

            int[] ecgdata2 = new Format().ConvertStringToIntArray(Result[1], ';');
            for (int j = 0; j <= 799; j++)
            {
                pppp[j] = new System.Drawing.Point(fdbs * j + xoff2, fdbs * 206 + hang - fdbs * (ecgdata2[j]) / 2);
                if (j == 0) g.DrawString("II", new System.Drawing.Font("宋体", (12 * fdbs), FontStyle.Bold), Brushes.Black, xoff2, (fdbs * 221));
                else  g.DrawLine(p1, pppp[j - 1], pppp[j]);
            }

            #endregion

            #region 导联III

            // Derived leads III, AVF, AVL and AVR use exactly the same formulas and bases as in
            // XdpdImg, so the two page types line up trace for trace.
            for (int j = 0; j <= 799; j++)
            {
                pppp[j] = new System.Drawing.Point(fdbs * j + xoff2, fdbs * 356 + hang - fdbs * (ecgdata2[j] - ecgdata1[j] + 255) / 2);
                if (j == 0) g.DrawString("III", new System.Drawing.Font("宋体", (12 * fdbs), FontStyle.Bold), Brushes.Black, xoff2, (fdbs * 302));
                else g.DrawLine(p1, pppp[j - 1], pppp[j]);
            }

            #endregion

            #region 导联AVF

            for (int j = 0; j <= 799; j++)
            { 
                pppp[j] = new System.Drawing.Point(fdbs * j + xoff2, fdbs * 396 + hang - fdbs * (ecgdata2[j] - ecgdata1[j] / 2 + 127) / 2);
                if (j == 0) g.DrawString("AVF", new System.Drawing.Font("宋体", (12 * fdbs), FontStyle.Bold), Brushes.Black, xoff2, (fdbs * 383));
                else  g.DrawLine(p1, pppp[j - 1], pppp[j]);
            }

            #endregion

            #region 导联AVL

            for (int j = 0; j <= 799; j++)
            {
                pppp[j] = new System.Drawing.Point(fdbs * j + xoff2, fdbs * 476 + hang - fdbs * (ecgdata1[j] - ecgdata2[j] / 2 + 127) / 2);
                if (j == 0) g.DrawString("AVL", new System.Drawing.Font("宋体", (12 * fdbs), FontStyle.Bold), Brushes.Black, xoff2, (fdbs * 464));
                else  g.DrawLine(p1, pppp[j - 1], pppp[j]);
            }

            #endregion

            #region 导联AVR

            for (int j = 0; j <= 799; j++)
            {
                pppp[j] = new System.Drawing.Point(fdbs * j + xoff2, fdbs * 270 + hang + fdbs * ((ecgdata1[j] + ecgdata2[j]) / 2 + 255) / 2);
                if (j == 0) g.DrawString("AVR", new System.Drawing.Font("宋体", (12 * fdbs), FontStyle.Bold), Brushes.Black, xoff2, (fdbs * 545));
                else g.DrawLine(p1, pppp[j - 1], pppp[j]);
            }

            #endregion

            #region 导联v1

            int[] ecgdata7 = new Format().ConvertStringToIntArray(Result[2], ';');
            for (int j = 0; j <= 799; j++)
            { 
                pppp[j] = new System.Drawing.Point(fdbs * j + xoff2, fdbs * 606 + hang - fdbs * (ecgdata7[j]) / 2);
                if (j == 0) g.DrawString("V1", new System.Drawing.Font("宋体", (12 * fdbs), FontStyle.Bold), Brushes.Black, xoff2, (fdbs * 626));
                else  g.DrawLine(p1, pppp[j - 1], pppp[j]);
            }

            #endregion

            #region 导联v2

            int[] ecgdata8 = new Format().ConvertStringToIntArray(Result[3], ';');
            for (int j = 0; j <= 799; j++)
            {
                pppp[j] = new System.Drawing.Point(fdbs * j + xoff2, fdbs * 686 + hang - fdbs * (ecgdata8[j]) / 2);
                if (j == 0) g.DrawString("V2", new System.Drawing.Font("宋体", (12 * fdbs), FontStyle.Bold), Brushes.Black, xoff2, (fdbs * 707));
                else g.DrawLine(p1, pppp[j - 1], pppp[j]);
            }

            #endregion

            #region 导联v3

            int[] ecgdata9 = new Format().ConvertStringToIntArray(Result[4], ';');
            for (int j = 0; j <= 799; j++)
            {
                pppp[j] = new System.Drawing.Point(fdbs * j + xoff2, fdbs * 776 + hang - fdbs * (ecgdata9[j]) / 2);
                if (j == 0) g.DrawString("V3", new System.Drawing.Font("宋体", (12 * fdbs), FontStyle.Bold), Brushes.Black, xoff2, (fdbs * 788));
                else  g.DrawLine(p1, pppp[j - 1], pppp[j]);
            }

            #endregion

            #region 导联v4

            int[] ecgdata10 = new Format().ConvertStringToIntArray(Result[5], ';');
            for (int j = 0; j <= 799; j++)
            {
                pppp[j] = new System.Drawing.Point(fdbs * j + xoff2, fdbs * 866 + hang - fdbs * (ecgdata10[j]) / 2);
                if (j == 0) g.DrawString("V4", new System.Drawing.Font("宋体", (12 * fdbs), FontStyle.Bold), Brushes.Black, xoff2, (fdbs * 869));
                else  g.DrawLine(p1, pppp[j - 1], pppp[j]);
            }

            #endregion

            #region 导联v5

            int[] ecgdata11 = new Format().ConvertStringToIntArray(Result[6], ';');
            for (int j = 0; j <= 799; j++)
            { 
                pppp[j] = new System.Drawing.Point(fdbs * j + xoff2, fdbs * 946 + hang - fdbs * (ecgdata11[j]) / 2);
                if (j == 0) g.DrawString("V5", new System.Drawing.Font("宋体", (12 * fdbs), FontStyle.Bold), Brushes.Black, xoff2, (fdbs * 950));
                else g.DrawLine(p1, pppp[j - 1], pppp[j]);
            }

            #endregion

            #region 导联v6

            int[] ecgdata12 = new Format().ConvertStringToIntArray(Result[7], ';');
            for (int j = 0; j <= 799; j++)
            {
                pppp[j] = new System.Drawing.Point(fdbs * j + xoff2, fdbs * 1026 + hang - fdbs * (ecgdata12[j]) / 2);
                if (j == 0) g.DrawString("V6", new System.Drawing.Font("宋体", (12 * fdbs), FontStyle.Bold), Brushes.Black, xoff2, (fdbs * 1031));
                else g.DrawLine(p1, pppp[j - 1], pppp[j]);
            }

            #endregion

            // The Chinese time uses an explicit format pattern; the English branch uses the
            // culture's default pattern at x 615 * fdbs.
            if (rs.En == false)
            {
                g.DrawString(rs.Header, new System.Drawing.Font("宋体", fdbs * 15), Brushes.Black, fdbs * 300, fdbs * 30);
                g.DrawString(string.Format("多导联同步长程HOLTER动态心电ST-T参考图"), new System.Drawing.Font("宋体", fdbs * 15), Brushes.Black, fdbs * 205, fdbs * 60);
                // The name line is drawn at 101 * fdbs, one scaled pixel lower than on the event
                // page.
                g.DrawString("姓名：" + p.Name, new System.Drawing.Font("宋体", fdbs * 12), Brushes.Black, xoff2, fdbs * 100 + fdbs);
                // The custom pattern fixes the field order regardless of culture. HH is the
                // 24-hour field, so 2 pm prints as 14; the Chinese characters in the pattern are
                // copied literally.
                g.DrawString("时间：" + p.StartTime.AddSeconds(Convert.ToDouble(x.Bxqd / 100)).ToString("yyyy年MM月dd日HH时mm分ss秒"), new System.Drawing.Font("宋体", fdbs * 11), Brushes.Black, xoff + fdbs * 200, fdbs * 100);
                g.DrawString(string.Format("1mv=10mm(1:1)"), new System.Drawing.Font("宋体", fdbs * 10), Brushes.Black, xoff2, fdbs * 120);
                // Page number n + 1, matching S5's page order.
                g.DrawString(string.Format("第{0}页", n + 1), new System.Drawing.Font("宋体", fdbs * 12), Brushes.Black, xoff2 + fdbs * 750, fdbs * 1040 + 50 * fdbs + 15 * fdbs);
                g.DrawString("ST-T参考图", new System.Drawing.Font("宋体", fdbs * 10), Brushes.Black, xoff, fdbs * 1040 + 50 * fdbs + 15 * fdbs);
            }
            else
            {
                g.DrawString("Lakeside Heart Monitoring Unit", new System.Drawing.Font("宋体", fdbs * 15), Brushes.Black, fdbs * 300, fdbs * 30);
                g.DrawString(string.Format("Multi lead synchronous long-term HOLTER dynamic ECG report"), new System.Drawing.Font("宋体", fdbs * 15), Brushes.Black, fdbs * 105, fdbs * 60);
                g.DrawString("Name：" + p.Name, new System.Drawing.Font("宋体", fdbs * 12), Brushes.Black, xoff2, fdbs * 100 + fdbs);
                g.DrawString(string.Format("Time：{0}", p.StartTime.AddSeconds(Convert.ToDouble(x.Bxqd / 100))), new System.Drawing.Font("宋体", fdbs * 11), Brushes.Black, xoff + fdbs * 610, fdbs * 100);
                g.DrawString("1mv=10mm(1:1)", new System.Drawing.Font("宋体", fdbs * 10), Brushes.Black, xoff2, fdbs * 120);
                g.DrawString(string.Format("Page{0}", n + 1), new System.Drawing.Font("宋体", fdbs * 12), Brushes.Black, xoff2 + fdbs * 750, fdbs * 1040 + 50 * fdbs + 15 * fdbs);
                g.DrawString("ST-T Chart", new System.Drawing.Font("宋体", fdbs * 10), Brushes.Black, xoff, fdbs * 1040 + 50 * fdbs + 15 * fdbs);
            }

            // Grid and dots as in XdpdImg. Here each dot starts at j + xoff2, one pixel right of
            // the dots drawn there.
            for (int i = 0; i < 800 * fdbs + 1; i = i + 20 * fdbs)
            {
                g.DrawLine(p1, new Point(i + xoff2, hang), new Point(i + xoff2, hang + fdbs * 980));
            }

            for (int i = 0; i < 980 * fdbs + 1; i = i + 20 * fdbs)
            {
                g.DrawLine(p1, new Point(xoff2, i + hang), new Point(fdbs * 800 + xoff2, i + hang));
            }


            Brush LineColor;
            LineColor = new SolidBrush(Color.FromArgb(103, 103, 103));
            for (int i = 0; i < 980 * fdbs; i = i + 4 * fdbs)
            {
                if (i % 5 * fdbs != 0)
                {
                    for (int j = 0; j < 804 * fdbs; j = j + 4 * fdbs)
                    {
                        if (j % 5 * fdbs != 0) g.FillEllipse(LineColor, j + xoff2, i + hang, fdbs, fdbs);
                    }
                }
            }

            g.DrawImage(img, 0, 0, 0, 0);

            // Returned to S5, which encodes it to PNG for its page.
            return img;
        }
    }
}
