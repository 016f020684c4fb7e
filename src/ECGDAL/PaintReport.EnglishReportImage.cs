/*
 * Renders an English-language Holter ECG report page as a 2460 by 3420 bitmap. It draws patient
 * details, recording times, heart-rate, ventricular, atrial, QT and optional
 * heart-rate-variability statistics, a wrapped summary, seven diagnosis lines and signature
 * labels. The report settings are read into the class field rs first, and later drawing steps
 * branch on them. All lines and text share the class field pen and use fixed pixel coordinates
 * shifted by a left margin and a vertical offset.
 */
using System;
using System.IO;
using System.Drawing;

namespace braderex.ECGDAL
{
    public partial class PaintReport
    {
        /// <summary>
        /// Takes the report values from r.dtxd and patient details from p, and prints Header as the
        /// title. The caller's g is used only to give the new bitmap its resolution, because g is
        /// then replaced by a Graphics on that bitmap. The caller owns the returned image.
        /// </summary>
        public Image EN_ReportImg(braderex.Model.ECG.ReportModel r, braderex.Model.ECG.EcgPatientModel p, string Header, Graphics g)
        {
            EcgFileDal bll1 = new EcgFileDal();

            // The settings are fetched again on every call, so changes to the stored report set
            // affect the next image without a restart.
            rs = bll1.GetReportSet();
            
            // The font file must be in the current working directory, because AddFontFile throws
            // when the path does not exist.
            string font_path = Environment.CurrentDirectory + "\\euholter.ttf";
            System.Drawing.Text.PrivateFontCollection fontCollection = new System.Drawing.Text.PrivateFontCollection();
            fontCollection.AddFontFile(font_path);

            // Uses the first family in the private collection at size 48, only for the analyst
            // name when no signature image is drawn and for the reviewer name.
            Font font_eu_12 = new Font(fontCollection.Families[0], 48); ;
            // 2460 wide leaves a 60-pixel margin on each side of the 2340-wide frame. 3420 tall
            // leaves room below the frame's bottom edge at 3150 + 150 = 3300.
            Image Main_Img = new Bitmap(2460, 3420, g);
            g = Graphics.FromImage(Main_Img);
            // lt is the left x of every frame line, and text columns add their own offset to it.
            // ht shifts the whole body down, so the frame top at 240 is drawn at y = 390.
            int lt = 60;
            int ht = 150;

            g.DrawString(string.Format("{0}", Header), new Font("宋体", 45), Brushes.Black, 900, 90);
            g.DrawString(string.Format("Multi lead synchronous long-term HOLTER dynamic ECG report"), new Font("宋体", 45), Brushes.Black, 390, 180);
            // Any year and month markers in the stored date become hyphens and the day marker is
            // removed, so a marked year-month-day string becomes a hyphen-separated date.
            g.DrawString(string.Format("Date:{0}", r.dtxd.Jlrq.Replace("年", "-").Replace("月", "-").Replace("日", "")), new Font("宋体", 33), Brushes.Black, lt + 1500, 180 + ht);

            // These four lines form the outer frame from y 390 to 3300. Every section below draws
            // only its own bottom and side lines inside it.
            g.DrawLine(pen, new Point(lt, 240 + ht), new Point(2340 + lt, 240 + ht));
            g.DrawLine(pen, new Point(lt, 3150 + ht), new Point(2340 + lt, 3150 + ht));
            g.DrawLine(pen, new Point(lt, 240 + ht), new Point(lt, 3150 + ht));
            g.DrawLine(pen, new Point(2340 + lt, 240 + ht), new Point(2340 + lt, 3150 + ht));

            // This top edge matches the frame line above. Together with the next line at y 645, it
            // closes the patient box.
            g.DrawLine(pen, new Point(lt, 240 + ht), new Point(2340 + lt, 240 + ht));
            g.DrawLine(pen, new Point(lt, 495 + ht), new Point(2340 + lt, 495 + ht));

            g.DrawLine(pen, new Point(lt, 240 + ht), new Point(lt, 495 + ht));
            g.DrawLine(pen, new Point(2340 + lt, 240 + ht), new Point(2340 + lt, 495 + ht));


            // Patient fields sit in five columns 450 pixels apart, at x = 90, 540, 990, 1440 and
            // 1890.
            g.DrawString(string.Format("Name:{0}", p.Name), new Font("宋体", 30), Brushes.Black, 30 + lt, 270 + ht);
            // Only one specific stored value prints as M. Every other value, including empty,
            // prints as F.
            g.DrawString(string.Format("Sex:{0}", p.Sex == "男" ? "M" : "F"), new Font("宋体", 30), Brushes.Black, 480 + lt, 270 + ht);
            g.DrawString(string.Format("Age:{0}", p.Age), new Font("宋体", 30), Brushes.Black, 930 + lt, 270 + ht);
            g.DrawString(string.Format("Tel:{0}", p.Tel), new Font("宋体", 30), Brushes.Black, 1380 + lt, 270 + ht);
            g.DrawString(string.Format("Doctor：{0}", p.DoctorName), new Font("宋体", 30), Brushes.Black, 1830 + lt, 270 + ht);

            g.DrawString(string.Format("Department:{0}", p.RoomName), new Font("宋体", 30), Brushes.Black, 30 + lt, 345 + ht);
            g.DrawString(string.Format("Hospital:{0}", p.RegName), new Font("宋体", 30), Brushes.Black, 1380 + lt, 345 + ht);


            g.DrawString(string.Format("Start:{0}", r.dtxd.Qssj), new Font("宋体", 30), Brushes.Black, 30 + lt, 420 + ht);
            g.DrawString(string.Format("End：{0}", r.dtxd.Jssj), new Font("宋体", 30), Brushes.Black, 480 + lt, 420 + ht);
            g.DrawString(string.Format("Duration:{0}", r.dtxd.Cxsj), new Font("宋体", 30), Brushes.Black, 930 + lt, 420 + ht);
            // The weight label always has an empty value, since an empty string is formatted in.
            g.DrawString(string.Format("Weight:{0}", ""), new Font("宋体", 30), Brushes.Black, 1380 + lt, 420 + ht);
            g.DrawString(string.Format("ECG Axis:{0}", r.dtxd.Xdzpz), new Font("宋体", 30), Brushes.Black, 1830 + lt, 420 + ht);

            // Each section follows the same pattern: a bold heading in the gap, then a bottom line
            // and two side lines that close the box under it.
            g.DrawString(string.Format("Heart Rate"), new Font("宋体", 36, FontStyle.Bold), Brushes.Black, 30 + lt, 525 + ht);

            g.DrawLine(pen, new Point(lt, 780 + ht), new Point(2340 + lt, 780 + ht));

            g.DrawLine(pen, new Point(lt, 540 + ht), new Point(lt, 780 + ht));
            g.DrawLine(pen, new Point(2340 + lt, 540 + ht), new Point(2340 + lt, 780 + ht));


            g.DrawString(string.Format("Total HR:{0}", r.dtxd.Xbgs), new Font("宋体", 30), Brushes.Black, 30 + lt, 600 + ht);
            g.DrawString(string.Format("Aver HR:{0}", r.dtxd.Pjxl), new Font("宋体", 30), Brushes.Black, 480 + lt, 600 + ht);
            g.DrawString(string.Format("Abnormal HR:{0}", r.dtxd.Ycxbzs), new Font("宋体", 30), Brushes.Black, 930 + lt, 600 + ht);
            g.DrawString(string.Format("longest RR Interval:{0}", r.dtxd.Zcrrjq), new Font("宋体", 30), Brushes.Black, 1380 + lt, 600 + ht);

            // The time of occurrence is Zgxl_fsrq, a space, then Zgxlshijian, Zgxlfenzhong and
            // Zgxlmiao joined by colons. The minimum-rate line below builds its time the same way
            // from the Zdxl fields.
            g.DrawString(string.Format("Max HR:{0}，Occurred at{1}", r.dtxd.Zgxl, r.dtxd.Zgxl_fsrq + " " + r.dtxd.Zgxlshijian + ":" + r.dtxd.Zgxlfenzhong + ":" + r.dtxd.Zgxlmiao), new Font("宋体", 30), Brushes.Black, 30 + lt, 660 + ht);
            g.DrawString(string.Format("Min HR:{0}，Occurred at{1}", r.dtxd.Zdxl, r.dtxd.Zdxl_fsrq + " " + r.dtxd.Zdxlshijian + ":" + r.dtxd.Zdxlfenzhong + ":" + r.dtxd.Zdxlmiao), new Font("宋体", 30), Brushes.Black, 1170 + lt, 660 + ht);
            g.DrawString(string.Format("Long interval greater than 2.0 seconds:{0}", r.dtxd.Cjxcs), new Font("宋体", 30), Brushes.Black, 30 + lt, 720 + ht);

            g.DrawString(string.Format("Ventricular Rhythm"), new Font("宋体", 36, FontStyle.Bold), Brushes.Black, 30 + lt, 810 + ht);

            g.DrawLine(pen, new Point(lt, 1065 + ht), new Point(2340 + lt, 1065 + ht));

            g.DrawLine(pen, new Point(lt, 825 + ht), new Point(lt, 1065 + ht));
            g.DrawLine(pen, new Point(2340 + lt, 825 + ht), new Point(2340 + lt, 1065 + ht));

            // The ventricular and atrial sections use four columns 570 pixels apart, at x = 90,
            // 660, 1230 and 1800.
            g.DrawString(string.Format("Total VE:{0}", r.dtxd.Szcs), new Font("宋体", 30), Brushes.Black, 30 + lt, 885 + ht);
            g.DrawString(string.Format("Morphology:{0}", r.dtxd.Sz_xt), new Font("宋体", 30), Brushes.Black, 600 + lt, 885 + ht);
            g.DrawString(string.Format("Single VE:{0}", r.dtxd.Sz_db), new Font("宋体", 30), Brushes.Black, 1170 + lt, 885 + ht);
            g.DrawString(string.Format("Permillage:{0}", r.dtxd.Szb1000), new Font("宋体", 30), Brushes.Black, 1740 + lt, 885 + ht);

            g.DrawString(string.Format("Two laws:{0}", r.dtxd.Selcs), new Font("宋体", 30), Brushes.Black, 30 + lt, 945 + ht);
            g.DrawString(string.Format("Total Two laws:{0}", r.dtxd.Sel_sz), new Font("宋体", 30), Brushes.Black, 600 + lt, 945 + ht);
            g.DrawString(string.Format("Trigeminy:{0}", r.dtxd.Sslcs), new Font("宋体", 30), Brushes.Black, 1170 + lt, 945 + ht);
            g.DrawString(string.Format("Total Trigeminy:{0}", r.dtxd.Ssl_sz), new Font("宋体", 30), Brushes.Black, 1740 + lt, 945 + ht);

            g.DrawString(string.Format("Pairs:{0}", r.dtxd.Szcdcs), new Font("宋体", 30), Brushes.Black, 30 + lt, 1005 + ht);
            g.DrawString(string.Format("Total Pairs:{0}", r.dtxd.Szcd_sz), new Font("宋体", 30), Brushes.Black, 600 + lt, 1005 + ht);
            g.DrawString(string.Format("Tachycardia:{0}", r.dtxd.SScs), new Font("宋体", 30), Brushes.Black, 1170 + lt, 1005 + ht);
            g.DrawString(string.Format("Total Tachycardia:{0}", r.dtxd.Ss_sz), new Font("宋体", 30), Brushes.Black, 1740 + lt, 1005 + ht);

            g.DrawString(string.Format("Atrial Rhythm"), new Font("宋体", 36, FontStyle.Bold), Brushes.Black, 30 + lt, 1095 + ht);

            g.DrawLine(pen, new Point(lt, 1350 + ht), new Point(2340 + lt, 1350 + ht));

            g.DrawLine(pen, new Point(lt, 1110 + ht), new Point(lt, 1350 + ht));
            g.DrawLine(pen, new Point(2340 + lt, 1110 + ht), new Point(2340 + lt, 1350 + ht));


            g.DrawString(string.Format("Total AP:{0}", r.dtxd.Sszcs), new Font("宋体", 30), Brushes.Black, 30 + lt, 1170 + ht);
            g.DrawString(string.Format("Morphology:{0}", r.dtxd.Ssz_xt), new Font("宋体", 30), Brushes.Black, 600 + lt, 1170 + ht);
            g.DrawString(string.Format("Single AP:{0}", r.dtxd.Ssz_db), new Font("宋体", 30), Brushes.Black, 1170 + lt, 1170 + ht);
            g.DrawString(string.Format("Permillage:{0}", r.dtxd.Sszb1000), new Font("宋体", 30), Brushes.Black, 1740 + lt, 1170 + ht);

            g.DrawString(string.Format("Two laws:{0}", r.dtxd.Sselcs), new Font("宋体", 30), Brushes.Black, 30 + lt, 1230 + ht);
            g.DrawString(string.Format("Total Two laws:{0}", r.dtxd.Ssel_ssz), new Font("宋体", 30), Brushes.Black, 600 + lt, 1230 + ht);
            g.DrawString(string.Format("Trigeminy:{0}", r.dtxd.Ssslcs), new Font("宋体", 30), Brushes.Black, 1170 + lt, 1230 + ht);
            g.DrawString(string.Format("Total Trigeminy:{0}", r.dtxd.Sssl_ssz), new Font("宋体", 30), Brushes.Black, 1740 + lt, 1230 + ht);

            g.DrawString(string.Format("Pairs:{0}", r.dtxd.Sszcdcs), new Font("宋体", 30), Brushes.Black, 30 + lt, 1290 + ht);
            g.DrawString(string.Format("Total Pairs:{0}", r.dtxd.Sszcd_ssz), new Font("宋体", 30), Brushes.Black, 600 + lt, 1290 + ht);
            g.DrawString(string.Format("Tachycardia:{0}", r.dtxd.Ssscs), new Font("宋体", 30), Brushes.Black, 1170 + lt, 1290 + ht);
            g.DrawString(string.Format("Total Tachycardia:{0}", r.dtxd.Sss_ssz), new Font("宋体", 30), Brushes.Black, 1740 + lt, 1290 + ht);

            // The QT section box is only 105 pixels tall and holds one row of three values 690
            // pixels apart.
            g.DrawString(string.Format("QT"), new Font("宋体", 36, FontStyle.Bold), Brushes.Black, 30 + lt, 1365 + ht);

            g.DrawLine(pen, new Point(lt, 1500 + ht), new Point(2340 + lt, 1500 + ht));

            g.DrawLine(pen, new Point(lt, 1395 + ht), new Point(lt, 1500 + ht));
            g.DrawLine(pen, new Point(2340 + lt, 1395 + ht), new Point(2340 + lt, 1500 + ht));


            g.DrawString(string.Format("QT Interval:{0}", r.dtxd.Qtjq), new Font("宋体", 30), Brushes.Black, 30 + lt, 1440 + ht);
            g.DrawString(string.Format("QTc：{0}", r.dtxd.Qtc), new Font("宋体", 30), Brushes.Black, 720 + lt, 1440 + ht);
            g.DrawString(string.Format("QTd：{0}", r.dtxd.Qtd), new Font("宋体", 30), Brushes.Black, 1410 + lt, 1440 + ht);
            // When the setting hides heart-rate variability, nothing is drawn from y 1680 to 1875.
            // Later sections use fixed coordinates, so they do not move up and the area stays
            // blank.
            if (!rs.XlbyNoShow)
            {
                g.DrawString(string.Format("Heart Rate Variability"), new Font("宋体", 36, FontStyle.Bold), Brushes.Black, 30 + lt, 1530 + ht);

                g.DrawLine(pen, new Point(lt, 1725 + ht), new Point(2340 + lt, 1725 + ht));

                g.DrawLine(pen, new Point(lt, 1545 + ht), new Point(lt, 1725 + ht));
                g.DrawLine(pen, new Point(2340 + lt, 1545 + ht), new Point(2340 + lt, 1725 + ht));


                g.DrawString(string.Format("SDNN：{0}", r.dtxd.Sdnn), new Font("宋体", 30), Brushes.Black, 30 + lt, 1605 + ht);
                g.DrawString(string.Format("SDANN index：{0}", r.dtxd.Sdannindex), new Font("宋体", 30), Brushes.Black, 720 + lt, 1605 + ht);
                g.DrawString(string.Format("SDNN index：{0}", r.dtxd.Sdnnindex), new Font("宋体", 30), Brushes.Black, 1410 + lt, 1605 + ht);
                g.DrawString(string.Format("RMSSD：{0}", r.dtxd.Rmssd), new Font("宋体", 30), Brushes.Black, 30 + lt, 1665 + ht);
                g.DrawString(string.Format("PNN50：{0}", r.dtxd.Pnn50), new Font("宋体", 30), Brushes.Black, 720 + lt, 1665 + ht);
            }

            // This line at y 3165 closes the summary and diagnosis area above the signature row.
            // The side lines below run only to y 3075.
            g.DrawLine(pen, new Point(lt, 3015 + ht), new Point(2340 + lt, 3015 + ht));

            g.DrawLine(pen, new Point(lt, 1770 + ht), new Point(lt, 2925 + ht));
            g.DrawLine(pen, new Point(2340 + lt, 1770 + ht), new Point(2340 + lt, 2925 + ht));


            g.DrawString(string.Format("Summary"), new Font("宋体", 36, FontStyle.Bold), Brushes.Black, 30 + lt, 1755 + ht);
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Near;
            // Drawing into a rectangle makes the summary wrap. The rectangle starts at y 1980 and
            // is 435 tall, so it ends at 2415, where the Diagnostic Results heading begins. Text
            // past that height is clipped rather than running into the heading.
            g.DrawString(r.dtxd.Zj_bg, new Font("宋体", 30), Brushes.Black, new RectangleF(30 + lt, 1830 + ht, 2175 + ht, 435), format);

            g.DrawString(string.Format("Diagnostic Results"), new Font("宋体", 36, FontStyle.Bold), Brushes.Black, 30 + lt, 2265 + ht);

            // Diagnosis lines one to six are 90 pixels apart, from y 2535 to 2985. Each is drawn
            // at a point, so long text is not wrapped.
            g.DrawString(string.Format("{0}", r.dtxd.Zdjg1), new Font("宋体", 30), Brushes.Black, 30 + lt, 2385 + ht);

            g.DrawString(string.Format("{0}", r.dtxd.Zdjg2), new Font("宋体", 30), Brushes.Black, 30 + lt, 2475 + ht);

            g.DrawString(string.Format("{0}", r.dtxd.Zdjg3), new Font("宋体", 30), Brushes.Black, 30 + lt, 2565 + ht);

            g.DrawString(string.Format("{0}", r.dtxd.Zdjg4), new Font("宋体", 30), Brushes.Black, 30 + lt, 2655 + ht);

            g.DrawString(string.Format("{0}", r.dtxd.Zdjg5), new Font("宋体", 30), Brushes.Black, 30 + lt, 2745 + ht);

            g.DrawString(string.Format("{0}", r.dtxd.Zdjg6), new Font("宋体", 30), Brushes.Black, 30 + lt, 2835 + ht);

            // The seventh diagnosis line sits 120 pixels below the sixth, at y 3105, just under
            // the frame line at 3165 minus the text height.
            g.DrawString(string.Format("{0}", r.dtxd.Zdjg7), new Font("宋体", 30), Brushes.Black, 30 + lt, 2955 + ht);
            g.DrawString(string.Format("Analyst:"), new Font("宋体", 30), Brushes.Black, 1200 + lt, 3060 + ht);
            // A blank or whitespace-only signature name skips the file lookup and prints the
            // untrimmed value in the private font, which shows nothing visible.
            if (r.dtxd.Ysqz.Trim() != string.Empty)
            {
                // The relative path is resolved against the current working directory, like the
                // font path, and uses the trimmed name as the file name.
                if (File.Exists("./SignedName/" + r.dtxd.Ysqz.Trim() + ".png"))
                {
                    // The signature is scaled to 300 by 120 pixels. The using block disposes the
                    // image right after drawing, so the file is not kept locked, since
                    // Image.FromFile holds it until disposal.
                    using (Image sign = Image.FromFile("./SignedName/" + r.dtxd.Ysqz.Trim() + ".png")) g.DrawImage(sign, 1380 + lt, 3030 + ht, 300, 120);
                }
                else
                {
                    // With no matching image file, the name is printed in the private font,
                    // untrimmed, at the same place the image would have gone.
                    g.DrawString(string.Format("{0}", r.dtxd.Ysqz), font_eu_12, Brushes.Black, 1380 + lt, 3030 + ht);
                }
            }
            else
            {
                g.DrawString(string.Format("{0}", r.dtxd.Ysqz), font_eu_12, Brushes.Black, 1380 + lt, 3030 + ht);
            }
            // The reviewer label and name appear only when the report settings enable it. The name
            // comes from those settings, not from the report.
            if (rs.ChenckDoctor)
            {
                g.DrawString(string.Format("Reviewer:"), new Font("宋体", 30), Brushes.Black, 1800 + lt, 3060 + ht);
                g.DrawString(string.Format("{0}", rs.ChenckDoctorName), font_eu_12, Brushes.Black, 1980 + lt, 3030 + ht);
            }
            // The footer label sits at y 3306, just below the frame's bottom edge at 3300.
            g.DrawString(string.Format("Main Report"), new Font("宋体", 30), Brushes.Black, lt, 3156 + ht);



            g.DrawImage(Main_Img, 0, 0, 0, 0);
            // The caller receives the bitmap with everything drawn on it.
            return Main_Img;
        }
    }
}
