/*
 * Renders a full-page Holter ECG main report as one 2460 by 3420 pixel bitmap and returns it.
 * ReportImg loads the report settings into the class's rs field, loads a private TrueType font for
 * doctor names, and then draws onto a Graphics made from the new bitmap. It draws a framed patient
 * header, then boxed sections for heart rate, ventricular and supraventricular premature beats, QT
 * and, optionally, heart-rate variability. Below those come a summary and conclusion area and the
 * doctor signature line. Every position is a fixed pixel constant plus the shared offsets dx and
 * dy, so moving one block means shifting its text rows and lines together.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace braderex.ECGDAL
{
    public partial class PaintReport
    {
        /// <summary>
        /// Takes its figures from r.dtxd and the patient fields from p. The passed Graphics is used
        /// only to give the new bitmap its resolution, and none of the report is drawn onto it. The
        /// bitmap is handed back to the caller, who owns it and is responsible for disposing it.
        /// </summary>
        public System.Drawing.Image ReportImg(braderex.Model.ECG.ReportModel r,
                                              braderex.Model.ECG.EcgPatientModel p,                                      
                                              string Header, System.Drawing.Graphics g)
        {
            // Reads the report settings on every call and stores them in the rs field, overwriting
            // any earlier value. The flags rs.XlbyNoShow and rs.ChenckDoctor, read further down,
            // decide whether the variability block and the reviewing-doctor entry appear.
            EcgFileDal dal = new EcgFileDal();
            rs=dal.GetReportSet();

            // The font path is built by joining User.rootdir and the file name with a backslash.
            // Families[0] is the first family in the collection, which here is the only file
            // added. This 48-point font is used only for the doctor names at the bottom of the
            // page, while all labels use the named system font.
            string fonturl = User.rootdir + "\\euholter.ttf";
            System.Drawing.Text.PrivateFontCollection fonts = new System.Drawing.Text.PrivateFontCollection();
            fonts.AddFontFile(fonturl); //添加字体
            System.Drawing.Font font = new System.Drawing.Font(fonts.Families[0], 48);

            int picwidth = 2460;
            int picheight = 3420;
            // The Bitmap(int, int, Graphics) constructor copies its resolution from g. The next
            // line then points g at the bitmap, so every later draw call paints into the returned
            // image.
            Image image = new Bitmap(picwidth, picheight, g);
            g = System.Drawing.Graphics.FromImage(image);
            // These are the global offsets added to every coordinate. For example, the outer frame
            // runs from x = 60 to 2400 and from y = 240 + 150 = 390 to 3150 + 150 = 3300.
            int dx = 60;
            int dy = 150;
            // The header and title sit at fixed x positions rather than being measured from the
            // text width, so a long header grows to the right from x = 900.
            g.DrawString(string.Format("{0}", Header), new System.Drawing.Font("宋体", 45, System.Drawing.FontStyle.Regular), System.Drawing.Brushes.Black, 900, 90);
            g.DrawString(string.Format("多导联同步长程HOLTER动态心电主报告"), new System.Drawing.Font("宋体", 45, System.Drawing.FontStyle.Regular), System.Drawing.Brushes.Black, 615, 180);
            g.DrawString(string.Format("检查日期：{0}", r.dtxd.Jlrq), new System.Drawing.Font("宋体", 33, System.Drawing.FontStyle.Regular), System.Drawing.Brushes.Black, dx + 1500, 180 + dy);
            // These four lines draw the outer page frame. The next pairs draw the
            // patient-information box, from y = 390 to 645, sharing the frame's top edge.
            g.DrawLine(pen, new Point(dx, 240 + dy), new Point(2340 + dx, 240 + dy));
            g.DrawLine(pen, new Point(dx, 3150 + dy), new Point(2340 + dx, 3150 + dy));

            g.DrawLine(pen, new Point(dx, 240 + dy), new Point(dx, 3150 + dy));
            g.DrawLine(pen, new Point(2340 + dx, 240 + dy), new Point(2340 + dx, 3150 + dy));

            g.DrawLine(pen, new Point(dx, 240 + dy), new Point(2340 + dx, 240 + dy));
            g.DrawLine(pen, new Point(dx, 495 + dy), new Point(2340 + dx, 495 + dy));

            g.DrawLine(pen, new Point(dx, 240 + dy), new Point(dx, 495 + dy));
            g.DrawLine(pen, new Point(2340 + dx, 240 + dy), new Point(2340 + dx, 495 + dy));

            // Patient fields are laid out in columns 450 pixels apart, at offsets 30, 480, 930,
            // 1380 and 1830, which is x = 90 to 1890 once dx is added. Rows are at 270, 345 and
            // 420 before dy.
            g.DrawString(string.Format("姓名：{0}", p.Name), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 30 + dx, 270 + dy);
            g.DrawString(string.Format("性别：{0}", p.Sex), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 480 + dx, 270 + dy);
            g.DrawString(string.Format("年龄：{0}", p.Age), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 930 + dx, 270 + dy);
            g.DrawString(string.Format("电话：{0}", p.Tel), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 1380 + dx, 270 + dy);
            g.DrawString(string.Format("身高：{0}", ""), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 1830 + dx, 270 + dy);

            g.DrawString(string.Format("体重：{0}", ""), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 30 + dx, 345 + dy);
            g.DrawString(string.Format("血压：{0}", ""), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 480 + dx, 345 + dy);
            g.DrawString(string.Format("科室：{0}", p.RoomName), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 930 + dx, 345 + dy);
            g.DrawString(string.Format("医院：{0}", p.RegName), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 1380 + dx, 345 + dy);

            g.DrawString(string.Format("记录：{0}", r.dtxd.Qssj), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 30 + dx, 420 + dy);
            g.DrawString(string.Format("结束：{0}", r.dtxd.Jssj), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 480 + dx, 420 + dy);
            g.DrawString(string.Format("持续：{0}", r.dtxd.Cxsj), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 930 + dx, 420 + dy);
            g.DrawString(string.Format("医生：{0}", p.DoctorName), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 1380 + dx, 420 + dy);

            g.DrawString(string.Format("心电轴：{0}", r.dtxd.Xdzpz), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 1830 + dx, 420 + dy);

            // Each section has a bold 36-point heading. Its box is drawn as a bottom edge plus
            // left and right sides, but with no top line. For the heart-rate box the sides run
            // from 690 to 930 in the bitmap.
            g.DrawString(string.Format("心率"), new System.Drawing.Font("宋体", 36, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 30 + dx, 525 + dy);
            g.DrawLine(pen, new Point(dx, 780 + dy), new Point(2340 + dx, 780 + dy));

            g.DrawLine(pen, new Point(dx, 540 + dy), new Point(dx, 780 + dy));

            g.DrawLine(pen, new Point(2340 + dx, 540 + dy), new Point(2340 + dx, 780 + dy));

            g.DrawString(string.Format("心率总数：{0}", r.dtxd.Xbgs), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 30 + dx, 600 + dy);
            g.DrawString(string.Format("平均心率：{0}", r.dtxd.Pjxl), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 480 + dx, 600 + dy);
            g.DrawString(string.Format("异常心搏：{0}", r.dtxd.Ycxbzs), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 930+ dx, 600 + dy);
            g.DrawString(string.Format("最长R-R间期：{0}", r.dtxd.Zcrrjq), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 1380 + dx, 600 + dy);

            // The format string places five values in a fixed order: the rate, the date, then
            // hour, minute and second. With Zgxl = 150 and a time of 14, 3, 20, the text reads
            // "最高心率：150，发生于<date> 14时3分20秒". The minimum-rate text on the next line starts at x =
            // 1230 on the same row, so long dates can run into it.
            g.DrawString(string.Format("最高心率：{0}，发生于{1} {2}时{3}分{4}秒", r.dtxd.Zgxl, r.dtxd.Zgxl_fsrq,r.dtxd.Zgxlshijian, r.dtxd.Zgxlfenzhong, r.dtxd.Zgxlmiao), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 30 + dx, 660 + dy);
            g.DrawString(string.Format("最低心率：{0}，发生于{1} {2}时{3}分{4}秒", r.dtxd.Zdxl, r.dtxd.Zdxl_fsrq, r.dtxd.Zdxlshijian, r.dtxd.Zdxlfenzhong, r.dtxd.Zdxlmiao), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 1170 + dx, 660 + dy);
            g.DrawString(string.Format("大于2.0秒的长间歇：{0}", r.dtxd.Cjxcs), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 30 + dx, 720 + dy);

            g.DrawString(string.Format("室性早搏"), new System.Drawing.Font("宋体", 36, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 30 + dx, 810 + dy);
            g.DrawLine(pen, new Point(dx, 1065 + dy), new Point(2340 + dx, 1065 + dy));

            g.DrawLine(pen, new Point(dx, 825 + dy), new Point(dx, 1065 + dy));

            g.DrawLine(pen, new Point(2340 + dx, 825 + dy), new Point(2340 + dx, 1065 + dy));

            // The ventricular block uses four columns 570 pixels apart, at offsets 30, 600, 1170
            // and 1740. Its rows are at 885, 945 and 1005, and each rhythm count is paired with
            // its beat count to its right.
            g.DrawString(string.Format("室早总数：{0}", r.dtxd.Szcs), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 30 + dx, 885 + dy);
            g.DrawString(string.Format("形态：{0}", r.dtxd.Sz_xt), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 600 + dx, 885 + dy);
            g.DrawString(string.Format("单个室早：{0}", r.dtxd.Sz_db), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 1170 + dx, 885 + dy);
            g.DrawString(string.Format("室早/1000：{0}", r.dtxd.Szb1000), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 1740 + dx, 885 + dy);

            g.DrawString(string.Format("二联律：{0}", r.dtxd.Selcs), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 30 + dx, 945 + dy);
            g.DrawString(string.Format("室早数：{0}", r.dtxd.Sel_sz), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 600+ dx, 945 + dy);
            g.DrawString(string.Format("三联律：{0}", r.dtxd.Sslcs), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 1170 + dx, 945 + dy);
            g.DrawString(string.Format("室早数：{0}", r.dtxd.Ssl_sz), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 1740 + dx, 945 + dy);

            g.DrawString(string.Format("成对：{0}", r.dtxd.Szcdcs), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 30 + dx, 1005 + dy);
            g.DrawString(string.Format("室早数：{0}", r.dtxd.Szcd_sz), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 600 + dx, 1005 + dy);
            g.DrawString(string.Format("心动过速：{0}", r.dtxd.SScs), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 1170 + dx, 1005 + dy);
            g.DrawString(string.Format("室早数：{0}", r.dtxd.Ss_sz), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 1740 + dx, 1005 + dy);


            // This supraventricular block repeats the ventricular layout exactly, shifted down by
            // 285 pixels. Its box runs from 1110 to 1350 before dy.
            g.DrawString(string.Format("室上性早搏"), new System.Drawing.Font("宋体", 36, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 30 + dx, 1095 + dy);
            g.DrawLine(pen, new Point(dx, 1350 + dy), new Point(2340 + dx, 1350 + dy));

            g.DrawLine(pen, new Point(dx, 1110 + dy), new Point(dx, 1350 + dy));

            g.DrawLine(pen, new Point(2340 + dx, 1110 + dy), new Point(2340 + dx, 1350 + dy));

            g.DrawString(string.Format("室上早总数：{0}", r.dtxd.Sszcs), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 30 + dx, 1170 + dy);
            g.DrawString(string.Format("形态：{0}", r.dtxd.Ssz_xt), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 600 + dx, 1170 + dy);
            g.DrawString(string.Format("单个室上早：{0}", r.dtxd.Ssz_db), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 1170 + dx, 1170 + dy);
            g.DrawString(string.Format("早搏千分比：{0}", r.dtxd.Sszb1000), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 1740 + dx, 1170 + dy);

            g.DrawString(string.Format("二联律：{0}", r.dtxd.Sselcs), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 30 + dx, 1230 + dy);
            g.DrawString(string.Format("室上早数：{0}", r.dtxd.Ssel_ssz), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 600 + dx, 1230 + dy);
            g.DrawString(string.Format("三联律：{0}", r.dtxd.Ssslcs), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 1170 + dx, 1230 + dy);
            g.DrawString(string.Format("室上早数：{0}", r.dtxd.Sssl_ssz), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 1740 + dx, 1230 + dy);

            g.DrawString(string.Format("成对：{0}", r.dtxd.Sszcdcs), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 30 + dx, 1290 + dy);
            g.DrawString(string.Format("室上早数：{0}", r.dtxd.Sszcd_ssz), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 600 + dx, 1290 + dy);
            g.DrawString(string.Format("心动过速：{0}", r.dtxd.Ssscs), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 1170 + dx, 1290 + dy);
            g.DrawString(string.Format("室上早数：{0}", r.dtxd.Sss_ssz), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 1740 + dx, 1290 + dy);

            // The QT box is shorter, holding one row, with three columns 690 pixels apart at
            // offsets 30, 720 and 1410.
            g.DrawString(string.Format("QT"), new System.Drawing.Font("宋体", 36, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 30 + dx, 1365 + dy);
            g.DrawLine(pen, new Point(dx, 1500 + dy), new Point(2340 + dx, 1500 + dy));

            g.DrawLine(pen, new Point(dx, 1395 + dy), new Point(dx, 1500 + dy));

            g.DrawLine(pen, new Point(2340 + dx, 1395 + dy), new Point(2340 + dx, 1500 + dy));

            g.DrawString(string.Format("QT间期：{0}", r.dtxd.Qtjq), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 30 + dx, 1440 + dy);
            g.DrawString(string.Format("QTc：{0}", r.dtxd.Qtc), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 720 + dx, 1440 + dy);
            g.DrawString(string.Format("QTd：{0}", r.dtxd.Qtd), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 1410 + dx, 1440 + dy);

            // When rs.XlbyNoShow is true, nothing is drawn between 1530 and 1725 before dy. The
            // summary below keeps its fixed position, so that band is left empty rather than
            // closed up.
            if (!rs.XlbyNoShow)
            {
                g.DrawString(string.Format("心率变异"), new System.Drawing.Font("宋体", 36, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 30 + dx, 1530 + dy);
                g.DrawLine(pen, new Point(dx, 1725 + dy), new Point(2340 + dx, 1725 + dy));

                g.DrawLine(pen, new Point(dx, 1545 + dy), new Point(dx, 1725 + dy));

                g.DrawLine(pen, new Point(2340 + dx, 1545 + dy), new Point(2340 + dx, 1725 + dy));

                g.DrawString(string.Format("SDNN：{0}", r.dtxd.Sdnn), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 30 + dx, 1605 + dy);
                g.DrawString(string.Format("SDANN index：{0}", r.dtxd.Sdannindex), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 720 + dx, 1605 + dy);
                g.DrawString(string.Format("SDNN index：{0}", r.dtxd.Sdnnindex), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 1410 + dx, 1605 + dy);

                g.DrawString(string.Format("RMSSD：{0}", r.dtxd.Rmssd), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 30 + dx, 1665 + dy);
                g.DrawString(string.Format("PNN50：{0}", r.dtxd.Pnn50), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 720 + dx, 1665 + dy);
            }

            // This line is the bottom edge of the summary and conclusion area, at y = 3165. The
            // side lines drawn next stop earlier, at 2925 + 150 = 3075.
            g.DrawLine(pen, new Point(dx, 3015 + dy), new Point(2340 + dx, 3015 + dy));
            g.DrawLine(pen, new Point(dx, 1770 + dy), new Point(dx, 2925 + dy));

            g.DrawLine(pen, new Point(2340 + dx, 1770 + dy), new Point(2340 + dx, 2925 + dy));

            g.DrawString(string.Format("总结"), new System.Drawing.Font("宋体", 36, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 30 + dx, 1755 + dy);

            // Near line alignment keeps the summary text at the top of its rectangle. Drawing into
            // a rectangle makes GDI+ wrap the text to the rectangle's width and clip it at its
            // edges.
            StringFormat stringFormat = new StringFormat();
            stringFormat.LineAlignment = StringAlignment.Near;

            // The rectangle is 435 pixels high, starting at 1830 before dy and ending at 2265,
            // exactly where the conclusion heading is drawn. Summary text longer than that space
            // is cut off rather than pushing the conclusion down.
            g.DrawString(r.dtxd.Zj_bg, new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black,new Rectangle( 30 + dx,1830 + dy, 2175+dy, 435), stringFormat);

            g.DrawString(string.Format("结论"), new System.Drawing.Font("宋体", 36, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black, 30 + dx, 2265 + dy);
            // There are seven conclusion lines, each drawn unwrapped on its own row. The first six
            // are 90 pixels apart, from 2385 to 2835, and the seventh sits 120 pixels below the
            // sixth, at 2955 + 150 = 3105.
            g.DrawString(string.Format("{0}", r.dtxd.Zdjg1), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 30 + dx, 2385 + dy);
            g.DrawString(string.Format("{0}", r.dtxd.Zdjg2), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 30 + dx, 2475 + dy);
            g.DrawString(string.Format("{0}", r.dtxd.Zdjg3), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 30 + dx, 2565 + dy);
            g.DrawString(string.Format("{0}", r.dtxd.Zdjg4), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 30 + dx, 2655 + dy);
            g.DrawString(string.Format("{0}", r.dtxd.Zdjg5), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 30 + dx, 2745 + dy);
            g.DrawString(string.Format("{0}", r.dtxd.Zdjg6), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 30 + dx, 2835 + dy);
            g.DrawString(string.Format("{0}", r.dtxd.Zdjg7), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 30 + dx, 2955 + dy);

            // The signature area sits below the summary's bottom edge, with the label at y = 3210
            // and the name or signature image starting at y = 3180.
            g.DrawString(string.Format("分析医生："), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 1200 + dx, 3060 + dy);

            // Ysqz must not be null, because Trim is called on it here and again in the path
            // below. A blank value skips the file lookup and draws the untrimmed value as text.
            if (r.dtxd.Ysqz.Trim() != string.Empty)
            {
                // The relative path is resolved against the process's current working directory,
                // not User.rootdir. The trimmed value must match a PNG file name in the SignedName
                // folder.
                if (File.Exists(@"./SignedName/" + r.dtxd.Ysqz.Trim() + ".png"))
                {
                    // The signature image is scaled to a fixed 300 by 120 box whatever its own
                    // size. The using block disposes it right after drawing, which also releases
                    // the lock Image.FromFile holds on the file.
                    using (Image sign = Image.FromFile(@"./SignedName/" + r.dtxd.Ysqz.Trim() + ".png")) g.DrawImage(sign, 1380 + dx, 3030 + dy, 300, 120);
                }
                else
                {
                    // When no image file is found, the name is drawn as text in the private font,
                    // using the original, untrimmed value.
                    g.DrawString(string.Format("{0}", r.dtxd.Ysqz), font, System.Drawing.Brushes.Black, 1380 + dx, 3030 + dy);
                }
            }
            else
            {
                g.DrawString(string.Format("{0}", r.dtxd.Ysqz), font, System.Drawing.Brushes.Black, 1380 + dx, 3030 + dy);
            }
            // When rs.ChenckDoctor is set, the reviewing-doctor label and name are placed to the
            // right of the analyzing doctor. The name comes from rs.ChenckDoctorName rather than
            // from the report model, and it uses the same label and name heights as the
            // analyzing-doctor entry.
            if (rs.ChenckDoctor)
            {
                g.DrawString(string.Format("审核医生："), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 1800 + dx, 3060 + dy);
                g.DrawString(string.Format("{0}", rs.ChenckDoctorName), font, System.Drawing.Brushes.Black, 1980 + dx, 3030 + dy);
            }
            // The footer text is drawn at y = 3306, just below the outer frame's bottom edge at
            // 3300.
            g.DrawString(string.Format("主报告"), new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, 00 + dx, 3156 + dy);

            g.DrawImage(image, 0, 0, 0, 0);
            // The returned bitmap holds everything drawn above through the reassigned g.
            return image;
        }
    }
}
