/*
 * Draws a one-page English Holter ECG report onto a Graphics surface that the caller supplies.
 * EN_ReportPaint first loads display options from EcgFileDal.GetReportSet into the shared rs
 * field. It then loads a private font for the signature text. Next it draws the page from top to
 * bottom at fixed coordinates: the header, the patient box, the heart-rate, ventricular, atrial
 * and QT sections, an optional variability section, then the summary, diagnoses and signatures.
 * Values from r.dtxd and p are drawn as given, apart from rewriting some Chinese date and time
 * markers and mapping sex to M or F.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using braderex.Model.ECG;

namespace braderex.ECGDAL
{
    public partial class PaintReport
    {
        /// <summary>
        /// One-pixel black pen used for every frame and divider line on the page. It is an instance
        /// field, so all calls on one PaintReport share it.
        /// </summary>
        Pen pen = new Pen(Brushes.Black, 1);
        /// <summary>
        /// Report settings, reloaded at the start of each EN_ReportPaint call. Later in the same
        /// call, XlbyNoShow and ChenckDoctor decide whether the variability section and the
        /// reviewer line appear.
        /// </summary>
        ReportSetModel rs;
        /// <summary>
        /// Coordinates are absolute in g's current units, with a left margin xd and a downward
        /// shift yd, so the page needs a surface at least 850 wide and about 1140 tall. Only the
        /// summary is measured or wrapped, so long values can overlap neighbouring fields.
        /// </summary>
        public void EN_ReportPaint(ReportModel r, EcgPatientModel p, string Header, Graphics g)
        {            
            EcgFileDal dal = new EcgFileDal();
            rs= dal.GetReportSet();
            // The font file is looked up in the process working directory, not the executable's
            // folder. Launching from another directory therefore makes AddFontFile fail.
            string fontPath = Environment.CurrentDirectory + "\\euholter.ttf";
            System.Drawing.Text.PrivateFontCollection pfc = new System.Drawing.Text.PrivateFontCollection();
            pfc.AddFontFile(fontPath);
            // font1 uses the first family in the collection and is used only for the analyst and
            // reviewer names.
            Font font1 = new Font(pfc.Families[0], 16);
            // xd is the left edge of every box and yd moves the whole body down; for example, the
            // patient box top is at 80 + 50 = 130.
            int xd = 20;
            int yd = 50;
            // The x position roughly centres the header, allowing about 12 units per character: a
            // 30-character header starts at (850 - 360) / 2 = 245.
            g.DrawString(string.Format("{0}", Header), new Font("宋体", 15), Brushes.Black, (850 - Header.Length * 12) / 2, 30);
            g.DrawString(string.Format("Multi lead synchronous long-term HOLTER dynamic ECG report", string.Empty), new Font("宋体", 15), Brushes.Black, 130, 60);
            // The Chinese year and month markers become hyphens and the day marker is dropped,
            // which gives a hyphen-separated date.
            g.DrawString(string.Format("Date:{0}", r.dtxd.Jlrq.Replace("年","-").Replace("月", "-").Replace("日", "")), new Font("宋体", 11), Brushes.Black, xd + 550, 60 + yd);
            // Outer frame of the page body, running from y 130 to 1140 between x 20 and 850.
            g.DrawLine(pen, new Point(xd, 80 + yd), new Point(850, 80 + yd));
            g.DrawLine(pen, new Point(xd, 1090 + yd), new Point(850, 1090 + yd));
            g.DrawLine(pen, new Point(xd, 80 + yd), new Point(xd, 1090 + yd));
            g.DrawLine(pen, new Point(850, 80 + yd), new Point(850, 1090 + yd));

            // Patient information box from y 130 to 215, inside the outer frame, with three text
            // rows at y 140, 165 and 190.
            g.DrawLine(pen, new Point(xd, 80 + yd), new Point(850, 80 + yd));
            g.DrawLine(pen, new Point(xd, 165 + yd), new Point(850, 165 + yd));
            g.DrawLine(pen, new Point(xd, 80 + yd), new Point(xd, 165 + yd));
            g.DrawLine(pen, new Point(850, 80 + yd), new Point(850, 165 + yd));

            g.DrawString(string.Format("Name:{0}", p.Name), new Font("宋体", 10), Brushes.Black, (10 + xd), 90 + yd);
            // Only the exact value 男 prints M; any other value, including null or the same text
            // with surrounding spaces, prints F.
            g.DrawString(string.Format("Sex:{0}", p.Sex == "男" ? "M" :"F"), new Font("宋体", 10), Brushes.Black, (110 + xd), 90 + yd);
            g.DrawString(string.Format("Age:{0}", p.Age), new Font("宋体", 10), Brushes.Black, (210 + xd), 90 + yd);
            g.DrawString(string.Format("Tel:{0}", p.Tel), new Font("宋体", 10), Brushes.Black, (350 + xd), 90 + yd);
            g.DrawString(string.Format("Doctor:{0}", p.DoctorName), new Font("宋体", 10), Brushes.Black, (500 + xd), 90 + yd);

            g.DrawString(string.Format("Department:{0}", p.RoomName), new Font("宋体", 10), Brushes.Black, (10 + xd), 115 + yd);
            g.DrawString(string.Format("Hospital:{0}", p.RegName), new Font("宋体", 10), Brushes.Black, (210 + xd), 115 + yd);
            // The hour and minute markers are rewritten, so a value such as 08时30分 prints as
            // 08:30. End and Duration get the same treatment.
            g.DrawString(string.Format("Start:{0}", r.dtxd.Qssj.Replace("时", ":").Replace("分", "")), new Font("宋体", 10), Brushes.Black, (10 + xd), 140 + yd);

            g.DrawString(string.Format("End:{0}", r.dtxd.Jssj.Replace("时", ":").Replace("分", "")), new Font("宋体", 10), Brushes.Black, (xd + 110), 140 + yd);
            g.DrawString(string.Format("Duration:{0}", r.dtxd.Cxsj.Replace("时", ":").Replace("分", "")), new Font("宋体", 10), Brushes.Black, (xd + 210), 140 + yd);
            // Height is always printed with an empty value.
            g.DrawString(string.Format("Height:{0}", ""), new Font("宋体", 10), Brushes.Black, (xd + 350), 140 + yd);
            g.DrawString(string.Format("ECG Axis:{0}", r.dtxd.Xdzpz), new Font("宋体", 10), Brushes.Black, (xd + 490), 140 + yd);

            // Each section below draws its heading, then a bottom line and two side lines; the top
            // is left open where the heading sits.
            g.DrawString(string.Format("Heart Rate", string.Empty), new Font("宋体", 12, FontStyle.Bold), Brushes.Black, (10 + xd), 175 + yd);
            g.DrawLine(pen, new Point(xd, 260 + yd), new Point(850, 260 + yd));
            g.DrawLine(pen, new Point(xd, 180 + yd), new Point(xd, 260 + yd));
            g.DrawLine(pen, new Point(850, 180 + yd), new Point(850, 260 + yd));

            g.DrawString(string.Format("Total HR:{0}", r.dtxd.Xbgs), new Font("宋体", 10), Brushes.Black, 10 + xd, 200 + yd);
            g.DrawString(string.Format("Aver HR:{0}", r.dtxd.Pjxl), new Font("宋体", 10), Brushes.Black, (xd + 210), 200 + yd);
            g.DrawString(string.Format("Abnormal HR:{0}", r.dtxd.Ycxbzs), new Font("宋体", 10), Brushes.Black, (xd + 370), 200 + yd);
            g.DrawString(string.Format("longest RR Interval:{0}", r.dtxd.Zcrrjq), new Font("宋体", 10), Brushes.Black, (xd + 500), 200 + yd);

            // The occurrence time is built from three separate fields joined with colons.
            g.DrawString(string.Format($"Max HR:{r.dtxd.Zgxl},Occurred at{r.dtxd.Zgxlshijian}:{r.dtxd.Zgxlfenzhong}:{r.dtxd.Zgxlmiao}"), new Font("宋体", 10), Brushes.Black, (10 + xd), 220 + yd);
            g.DrawString(string.Format($"Min HR:{r.dtxd.Zdxl},Occurred at{r.dtxd.Zdxlshijian}:{r.dtxd.Zdxlfenzhong}:{r.dtxd.Zdxlmiao}"), new Font("宋体", 10), Brushes.Black, (xd + 370), 220 + yd);

            g.DrawString(string.Format("Long interval greater than 2.0 seconds:{0}", r.dtxd.Cjxcs), new Font("宋体", 10), Brushes.Black, (10 + xd), 240 + yd);


            // Rows are 20 units apart, with four columns at offsets 10, 210, 400 and 580 from xd.
            // The atrial section repeats this grid 95 units lower.
            g.DrawString(string.Format("Ventricular Rhythm", string.Empty), new Font("宋体", 12, FontStyle.Bold), Brushes.Black, (10 + xd), 270 + yd);
            g.DrawLine(pen, new Point(xd, 355 + yd), new Point(850, 355 + yd));
            g.DrawLine(pen, new Point(xd, 275 + yd), new Point(xd, 355 + yd));
            g.DrawLine(pen, new Point(850, 275 + yd), new Point(850, 355 + yd));

            g.DrawString(string.Format("Total VE:{0}", r.dtxd.Szcs), new Font("宋体", 10), Brushes.Black, 10 + xd, 295 + yd);
            g.DrawString(string.Format("Morphology:{0}", r.dtxd.Sz_xt), new Font("宋体", 10), Brushes.Black, (xd + 210), 295 + yd);
            g.DrawString(string.Format("Single VE:{0}", r.dtxd.Sz_db), new Font("宋体", 10), Brushes.Black, (xd + 400), 295 + yd);
            g.DrawString(string.Format("Permillage:{0}", r.dtxd.Szb1000), new Font("宋体", 10), Brushes.Black, (xd + 580), 295 + yd);

            g.DrawString(string.Format("Two laws:{0}", r.dtxd.Selcs), new Font("宋体", 10), Brushes.Black, 10 + xd, 315 + yd);
            g.DrawString(string.Format("Total Two laws:{0}", r.dtxd.Sel_sz), new Font("宋体", 10), Brushes.Black, (xd + 210), 315 + yd);
            g.DrawString(string.Format("Trigeminy:{0}", r.dtxd.Sslcs), new Font("宋体", 10), Brushes.Black, (xd + 400), 315 + yd);
            g.DrawString(string.Format("Total Trigeminy:{0}", r.dtxd.Ssl_sz), new Font("宋体", 10), Brushes.Black, (xd + 580), 315 + yd);

            g.DrawString(string.Format("Pairs:{0}", r.dtxd.Szcdcs), new Font("宋体", 10), Brushes.Black, 10 + xd, 335 + yd);
            g.DrawString(string.Format("Total Pairs:{0}", r.dtxd.Szcd_sz), new Font("宋体", 10), Brushes.Black, (xd + 210), 335 + yd);
            g.DrawString(string.Format("Tachycardia:{0}", r.dtxd.SScs), new Font("宋体", 10), Brushes.Black, (xd + 400), 335 + yd);
            g.DrawString(string.Format("Total Tachycardia:{0}", r.dtxd.Ss_sz), new Font("宋体", 10), Brushes.Black, (xd + 580), 335 + yd);

            // Same layout as the ventricular section, filled from the matching atrial fields.
            g.DrawString(string.Format("Atrial Rhythm", string.Empty), new Font("宋体", 12, FontStyle.Bold), Brushes.Black, (10 + xd), 365 + yd);
            g.DrawLine(pen, new Point(xd, 450 + yd), new Point(850, 450 + yd));
            g.DrawLine(pen, new Point(xd, 370 + yd), new Point(xd, 450 + yd));
            g.DrawLine(pen, new Point(850, 370 + yd), new Point(850, 450 + yd));

            g.DrawString(string.Format("Total AP:{0}", r.dtxd.Sszcs), new Font("宋体", 10), Brushes.Black, 10 + xd, 390 + yd);
            g.DrawString(string.Format("Morphology:{0}", r.dtxd.Ssz_xt), new Font("宋体", 10), Brushes.Black, (xd + 210), 390 + yd);
            g.DrawString(string.Format("Single AP:{0}", r.dtxd.Ssz_db), new Font("宋体", 10), Brushes.Black, (xd + 400), 390 + yd);
            g.DrawString(string.Format("Permillage:{0}", r.dtxd.Sszb1000), new Font("宋体", 10), Brushes.Black, (xd + 580), 390 + yd);

            g.DrawString(string.Format("Two laws:{0}", r.dtxd.Sselcs), new Font("宋体", 10), Brushes.Black, 10 + xd, 410 + yd);
            g.DrawString(string.Format("Total Two laws:{0}", r.dtxd.Ssel_ssz), new Font("宋体", 10), Brushes.Black, (xd + 210), 410 + yd);
            g.DrawString(string.Format("Trigeminy:{0}", r.dtxd.Ssslcs), new Font("宋体", 10), Brushes.Black, (xd + 400), 410 + yd);
            g.DrawString(string.Format("Total Trigeminy:{0}", r.dtxd.Sssl_ssz), new Font("宋体", 10), Brushes.Black, (xd + 580), 410 + yd);

            g.DrawString(string.Format("Pairs:{0}", r.dtxd.Sszcdcs), new Font("宋体", 10), Brushes.Black, 10 + xd, 430 + yd);
            g.DrawString(string.Format("Total Pairs:{0}", r.dtxd.Sszcd_ssz), new Font("宋体", 10), Brushes.Black, (xd + 210), 430 + yd);
            g.DrawString(string.Format("Tachycardia:{0}", r.dtxd.Ssscs), new Font("宋体", 10), Brushes.Black, (xd + 400), 430 + yd);
            g.DrawString(string.Format("Total Tachycardia:{0}", r.dtxd.Sss_ssz), new Font("宋体", 10), Brushes.Black, (xd + 580), 430 + yd);

            // The QT block is a single row, from y 505 to 550 after the shift.
            g.DrawString(string.Format("QT", string.Empty), new Font("宋体", 12, FontStyle.Bold), Brushes.Black, (10 + xd), 455 + yd);
            g.DrawLine(pen, new Point(xd, 500 + yd), new Point(850, 500 + yd));
            g.DrawLine(pen, new Point(xd, 465 + yd), new Point(xd, 500 + yd));
            g.DrawLine(pen, new Point(850, 465 + yd), new Point(850, 500 + yd));

            g.DrawString(string.Format("QT Interval:{0}", r.dtxd.Qtjq), new Font("宋体", 10), Brushes.Black, 10 + xd, 480 + yd);
            g.DrawString(string.Format("QTc：{0}", r.dtxd.Qtc), new Font("宋体", 10), Brushes.Black, (xd + 210), 480 + yd);
            g.DrawString(string.Format("QTd：{0}", r.dtxd.Qtd), new Font("宋体", 10), Brushes.Black, (xd + 470), 480 + yd);
            // When XlbyNoShow is set, the variability block is skipped but nothing below it moves,
            // so its space from y 560 to 625 stays blank.
            if (!rs.XlbyNoShow)
            {
                g.DrawString(string.Format("Heart Rate Variability", string.Empty), new Font("宋体", 12, FontStyle.Bold), Brushes.Black, (10 + xd), 510 + yd);
                g.DrawLine(pen, new Point(xd, 575 + yd), new Point(850, 575 + yd));
                g.DrawLine(pen, new Point(xd, 515 + yd), new Point(xd, 575 + yd));
                g.DrawLine(pen, new Point(850, 515 + yd), new Point(850, 575 + yd));

                g.DrawString(string.Format("SDNN:{0}", r.dtxd.Sdnn), new Font("宋体", 10), Brushes.Black, (10) + xd, 535 + yd);
                g.DrawString(string.Format("SDANN index:{0}", r.dtxd.Sdannindex), new Font("宋体", 10), Brushes.Black, (210) + xd, 535 + yd);
                g.DrawString(string.Format("SDNN index:{0}", r.dtxd.Sdnnindex), new Font("宋体", 10), Brushes.Black, (480) + xd, 535 + yd);

                g.DrawString(string.Format("RMSSD:{0}", r.dtxd.Rmssd), new Font("宋体", 10), Brushes.Black, (xd + 10), 555 + yd);
                g.DrawString(string.Format("PNN50:{0}", r.dtxd.Pnn50), new Font("宋体", 10), Brushes.Black, (xd + 210), 555 + yd);
            }


            // The summary and diagnosis box spans y 640 to 1065 and holds the summary, the
            // diagnoses, the signatures and the closing label.
            g.DrawLine(pen, new Point(xd, 1015 + yd), new Point(850, 1015 + yd));
            g.DrawLine(pen, new Point(xd, 590 + yd), new Point(xd, 1015 + yd));
            g.DrawLine(pen, new Point(850, 590 + yd), new Point(850, 1015 + yd));

            g.DrawString(string.Format("Summary", string.Empty), new Font("宋体", 12, FontStyle.Bold), Brushes.Black, (10 + xd), 585 + yd);
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Near;

            // Only the summary is drawn into a layout rectangle, so it wraps within 815 by 145
            // units (y 660 to 805) and stays above the Diagnostic Results heading at 805.
            // LineAlignment Near keeps the text at the top of that rectangle.
            g.DrawString(r.dtxd.Zj_bg, new Font("宋体", 10), Brushes.Black, new Rectangle(10 + xd, 610 + yd, 815, 145), format);

            g.DrawString(string.Format("Diagnostic Results", string.Empty), new Font("宋体", 12, FontStyle.Bold), Brushes.Black, (10 + xd), 755 + yd);
            // Diagnosis lines are drawn one per fixed y position without wrapping, and the gaps
            // between positions vary from 20 to 50 units.
            g.DrawString(string.Format("{0}", r.dtxd.Zdjg1), new Font("宋体", 10), Brushes.Black, (10 + xd), 780 + yd);
            g.DrawString(string.Format("{0}", r.dtxd.Zdjg2), new Font("宋体", 10), Brushes.Black, (10 + xd), 800 + yd);
            g.DrawString(string.Format("{0}", r.dtxd.Zdjg3), new Font("宋体", 10), Brushes.Black, (10 + xd), 820 + yd);
            g.DrawString(string.Format("{0}", r.dtxd.Zdjg4), new Font("宋体", 10), Brushes.Black, (10 + xd), 870 + yd);
            g.DrawString(string.Format("{0}", r.dtxd.Zdjg5), new Font("宋体", 10), Brushes.Black, (10 + xd), 900 + yd);
            g.DrawString(string.Format("{0}", r.dtxd.Zdjg6), new Font("宋体", 10), Brushes.Black, (10 + xd), 920 + yd);
            g.DrawString(string.Format("{0}", r.dtxd.Zdjg7), new Font("宋体", 10), Brushes.Black, (10 + xd), 940 + yd);

            g.DrawString(string.Format("Analyst:", string.Empty), new Font("宋体", 10), Brushes.Black, (350 + xd), 977 + yd);

            // Ysqz must not be null, because Trim is called on it here.
            if(r.dtxd.Ysqz.Trim()!=string.Empty)
            {
                // The signature image is looked up by the trimmed name in a SignedName folder
                // under the working directory.
                if (System.IO.File.Exists("./SignedName/" + r.dtxd.Ysqz.Trim() + ".png"))
                {
                    // The image is drawn at absolute coordinates that are not shifted by xd or yd,
                    // scaled into a 100 by 40 area. The using block disposes the image, which
                    // releases the file.
                    using (Image sign = Image.FromFile("./SignedName/" + r.dtxd.Ysqz.Trim() + ".png")) g.DrawImage(sign, 485, 1017, 100, 40);
                }
                else
                {
                    // Without an image, the name is written in the private font, 10 units higher
                    // than the Analyst label.
                    g.DrawString(string.Format("{0}", r.dtxd.Ysqz), font1, Brushes.Black, (430 + xd), 967 + yd);
                }
            }
            else
            {
                // Reached when Ysqz is empty or whitespace, so only that blank text is drawn.
                g.DrawString(string.Format("{0}", r.dtxd.Ysqz), font1, Brushes.Black, (410 + xd), 975 + yd);
            }
            // The reviewer label and name come from the report settings, not from the report data.
            if (rs.ChenckDoctor)
            {
                g.DrawString(string.Format("Reviewer:", string.Empty), new Font("宋体", 10), Brushes.Black, (550 + xd), 977 + yd);
                g.DrawString(string.Format("{0}", rs.ChenckDoctorName), font1, Brushes.Black, (640 + xd), 967 + yd);
            }
            // The closing label sits just inside the bottom of the summary box, which is at y
            // 1065.
            g.DrawString(string.Format("Main Report", string.Empty), new Font("宋体", 10), Brushes.Black, xd, 1007 + yd);
        }
    }
}
