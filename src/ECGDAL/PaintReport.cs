/*
 * Draws the one-page main Holter ECG report onto the supplied Graphics surface, using hard-coded
 * page coordinates. It first loads the report settings into the class field rs and a private font
 * from the program's root directory. It then draws a frame and a series of boxed sections top to
 * bottom: header, patient and recording details, heart rate, ventricular and supraventricular
 * ectopy, QT, optional heart rate variability, summary, diagnoses and signatures. Drawing relies
 * on the class-level pen field, and any exception stops drawing and is reported in a message box.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using braderex.Model.ECG;

namespace braderex.ECGDAL
{
    public partial class PaintReport
    {

        /// <summary>
        /// 主报告绘制
        /// </summary>
        public void ReportPaint(ReportModel r, EcgPatientModel p, Graphics g)
        {
            // Any exception here, such as a missing font file or a null field in r, p or r.dtxd,
            // ends drawing part way and leaves whatever was already drawn on g.
            try
            {
                EcgFileDal eCGFileDAL = new EcgFileDal();
                // The field rs is reassigned on every call, so the Header, XlbyNoShow,
                // ChenckDoctor and ChenckDoctorName values used below always reflect the settings
                // read now.
                rs = eCGFileDAL.GetReportSet();

                PrivateFontCollection pfc = new PrivateFontCollection();
                // The font file is resolved against User.rootdir rather than the working
                // directory; if it cannot be loaded the catch block reports the error.
                pfc.AddFontFile(User.rootdir + @"\euholter.ttf");

                // This private font is used only for the analysing doctor's name when no signature
                // image is drawn, and for the reviewing doctor's name.
                Font f = new Font(pfc.Families[0], 16f);
                // x is the left edge of every box and the left margin for text; the right edge is
                // fixed at 800.
                int x = 20;
                // y pushes every section down by 50, so a box coded at 80 actually starts at 130.
                int y = 50;

                // Centring assumes roughly 20 units per header character on an 810-unit-wide line;
                // a 10-character header gives (810 - 200) / 2 = 305.
                g.DrawString(string.Format("{0}", rs.Header), new Font("宋体", 15), Brushes.Black, (810 - rs.Header.Length * 20) / 2, 30);  //标题
                g.DrawString(string.Format("多导联同步长程HOLTER动态心电主报告"), new Font("宋体", 15), Brushes.Black, 230, 60);
                // The check date is the patient's start time formatted as year, month and day with
                // Chinese unit characters.
                g.DrawString(string.Format("检查日期：{0}", p.StartTime.ToString("yyyy年MM月dd日")), new Font("宋体", 11), Brushes.Black, 600, 110);
                // These four lines form the outer frame, from (20, 130) to (800, 1100).
                g.DrawLine(pen, new Point(x, 80 + y), new Point(800, 80 + y));       //上横线
                g.DrawLine(pen, new Point(x, 1050 + y), new Point(800, 1050 + y));   //下横线
                g.DrawLine(pen, new Point(x, 80 + y), new Point(x, 1050 + y));        //左竖线
                g.DrawLine(pen, new Point(800, 80 + y), new Point(800, 1050 + y));    //右竖线
             
                /***基本信息***/
                g.DrawLine(pen, new Point(x, 80 + y), new Point(800, 80 + y));             //横线
                // The basic-information box spans y 130 to 215; its top edge coincides with the
                // outer frame's top line drawn above.
                g.DrawLine(pen, new Point(x, 165 + y), new Point(800, 165 + y));           //横线
                g.DrawLine(pen, new Point(x, 80 + y), new Point(x, 165 + y));             //左竖线
                g.DrawLine(pen, new Point(800, 80 + y), new Point(800, 165 + y));            //右竖线

                // Patient fields are laid out in columns 150 units apart, starting at x 30, on
                // rows at y 140, 165 and 190.
                g.DrawString(string.Format("姓名：{0}", p.Name), new Font("宋体", 10), Brushes.Black, 10 + x, 90 + y);
                g.DrawString(string.Format("性别：{0}", p.Sex), new Font("宋体", 10), Brushes.Black, 160 + x, 90 + y);
                g.DrawString(string.Format("年龄：{0}", p.Age), new Font("宋体", 10), Brushes.Black, 310 + x, 90 + y);
                g.DrawString(string.Format("电话：{0}", p.Tel), new Font("宋体", 10), Brushes.Black, 460 + x, 90 + y);
                g.DrawString(string.Format("身高：{0}", ""), new Font("宋体", 10), Brushes.Black, 610 + x, 90 + y);
                g.DrawString(string.Format("体重：{0}", ""), new Font("宋体", 10), Brushes.Black, 10 + x, 115 + y);
                g.DrawString(string.Format("血压：{0}", ""), new Font("宋体", 10), Brushes.Black, 160 + x, 115 + y);
                g.DrawString(string.Format("科室：{0}", p.RoomName), new Font("宋体", 10), Brushes.Black, 310 + x, 115 + y);
                g.DrawString(string.Format("医院：{0}", p.RegName), new Font("宋体", 10), Brushes.Black, 460 + x, 115 + y);
                // Start, end and duration come from the report's recording data as already
                // formatted values, not from p.StartTime.
                g.DrawString(string.Format("开始：{0}", r.dtxd.Qssj), new Font("宋体", 10), Brushes.Black, 10 + x, 140 + y);
                g.DrawString(string.Format("结束：{0}", r.dtxd.Jssj), new Font("宋体", 10), Brushes.Black, 160 + x, 140 + y);
                g.DrawString(string.Format("持续：{0}", r.dtxd.Cxsj), new Font("宋体", 10), Brushes.Black, 310 + x, 140 + y);
                g.DrawString(string.Format("医生：{0}", p.DoctorName), new Font("宋体", 10), Brushes.Black, 460 + x, 140 + y);
                g.DrawString(string.Format("心电轴：{0}", r.dtxd.Xdzpz), new Font("宋体", 10), Brushes.Black, 610 + x, 140 + y);
                /**心率**/
                g.DrawString(string.Format("心率"), new Font("宋体", 12, FontStyle.Bold), Brushes.Black, 10 + x, 175 + y);
    
                // The heart-rate box has a bottom edge at 310 and side edges from 230 to 310; only
                // the heading text sits near its top.
                g.DrawLine(pen, new Point(x, 260 + y), new Point(800, 260 + y));
                g.DrawLine(pen, new Point(x, 180 + y), new Point(x, 260 + y));             //左竖线
                g.DrawLine(pen, new Point(800, 180 + y), new Point(800, 260 + y));            //右竖线
                g.DrawString(string.Format("心率总数：{0}", r.dtxd.Xbgs), new Font("宋体", 10), Brushes.Black, 10 + x, 200 + y);
                g.DrawString(string.Format("平均心率：{0}", r.dtxd.Pjxl), new Font("宋体", 10), Brushes.Black, 160 + x, 200 + y);
                g.DrawString(string.Format("异常心搏：{0}", r.dtxd.Ycxbzs), new Font("宋体", 10), Brushes.Black, 310 + x, 200 + y);
                g.DrawString(string.Format("最长R-R间期：{0}", r.dtxd.Zcrrjq), new Font("宋体", 10), Brushes.Black, 460 + x, 200 + y);
                // The time of the maximum rate is built by concatenating hour, minute and second
                // fields with their unit characters, e.g. 14, 5 and 30 become 14时5分30秒.
                g.DrawString(string.Format("最高心率：{0}，发生于{1}", r.dtxd.Zgxl, r.dtxd.Zgxlshijian + "时" + r.dtxd.Zgxlfenzhong + "分" + r.dtxd.Zgxlmiao + "秒"), new Font("宋体", 10), Brushes.Black, 10 + x, 220 + y);
                g.DrawString(string.Format("最低心率：{0}，发生于{1}", r.dtxd.Zdxl, r.dtxd.Zdxlshijian + "时" + r.dtxd.Zdxlfenzhong + "分" + r.dtxd.Zdxlmiao + "秒"), new Font("宋体", 10), Brushes.Black, 390 + x, 220 + y);
                // Counts pauses longer than 2.0 seconds.
                g.DrawString(string.Format("大于2.0秒的长间歇：{0}", r.dtxd.Cjxcs), new Font("宋体", 10), Brushes.Black, 10 + x, 240 + y);
                /**室性早搏**/
                g.DrawString(string.Format("室性早搏"), new Font("宋体", 12, FontStyle.Bold), Brushes.Black, 10 + x, 270 + y);
                // The ventricular box has a bottom edge at 405 and side edges from 325 to 405.
                g.DrawLine(pen, new Point(x, 355 + y), new Point(800, 355 + y));           //横线
      
                g.DrawLine(pen, new Point(x, 275 + y), new Point(x, 355 + y));             //左竖线
                g.DrawLine(pen, new Point(800, 275 + y), new Point(800, 355 + y));            //右竖线
                // Ventricular figures use four columns 190 units apart, at x 30, 220, 410 and 600.
                g.DrawString(string.Format("室早总数：{0}", r.dtxd.Szcs), new Font("宋体", 10), Brushes.Black, 10 + x, 295 + y);
                g.DrawString(string.Format("形态：{0}", r.dtxd.Sz_xt), new Font("宋体", 10), Brushes.Black, 200 + x, 295 + y);
                g.DrawString(string.Format("单个室早：{0}", r.dtxd.Sz_db), new Font("宋体", 10), Brushes.Black, 390 + x, 295 + y);
                g.DrawString(string.Format("室早/1000：{0}", r.dtxd.Szb1000), new Font("宋体", 10), Brushes.Black, 580 + x, 295 + y);
                // Each rhythm pattern count (bigeminy, trigeminy, couplets, tachycardia) is
                // followed in the next column by the number of ventricular beats involved.
                g.DrawString(string.Format("二联律：{0}", r.dtxd.Selcs), new Font("宋体", 10), Brushes.Black, 10 + x, 315 + y);
                g.DrawString(string.Format("室早数：{0}", r.dtxd.Sel_sz), new Font("宋体", 10), Brushes.Black, 200 + x, 315 + y);
                g.DrawString(string.Format("三联律：{0}", r.dtxd.Sslcs), new Font("宋体", 10), Brushes.Black, 390 + x, 315 + y);
                g.DrawString(string.Format("室早数：{0}", r.dtxd.Ssl_sz), new Font("宋体", 10), Brushes.Black, 580 + x, 315 + y);
                g.DrawString(string.Format("成对：{0}", r.dtxd.Szcdcs), new Font("宋体", 10), Brushes.Black, 10 + x, 335 + y);
                g.DrawString(string.Format("室早数：{0}", r.dtxd.Szcd_sz), new Font("宋体", 10), Brushes.Black, 200 + x, 335 + y);
                g.DrawString(string.Format("心动过速：{0}", r.dtxd.SScs), new Font("宋体", 10), Brushes.Black, 390 + x, 335 + y);
                g.DrawString(string.Format("室早数：{0}", r.dtxd.Ss_sz), new Font("宋体", 10), Brushes.Black, 580 + x, 335 + y);
                /**室上性早搏**/
                g.DrawString(string.Format("室上性早搏"), new Font("宋体", 12, FontStyle.Bold), Brushes.Black, 10 + x, 365 + y);
                // The supraventricular box has a bottom edge at 500 and side edges from 420 to
                // 500, using the same column layout as the ventricular box.
                g.DrawLine(pen, new Point(x, 450 + y), new Point(800, 450 + y));          //横线
    
                g.DrawLine(pen, new Point(x, 370 + y), new Point(x, 450 + y));             //左竖线
                g.DrawLine(pen, new Point(800, 370 + y), new Point(800, 450 + y));            //右竖线
                g.DrawString(string.Format("室上早总数：{0}", r.dtxd.Sszcs), new Font("宋体", 10), Brushes.Black, 10 + x, 390 + y);
                g.DrawString(string.Format("形态：{0}", r.dtxd.Ssz_xt), new Font("宋体", 10), Brushes.Black, 200 + x, 390 + y);
                g.DrawString(string.Format("单个室上早：{0}", r.dtxd.Ssz_db), new Font("宋体", 10), Brushes.Black, 390 + x, 390 + y);
                g.DrawString(string.Format("早搏千分比：{0}", r.dtxd.Sszb1000), new Font("宋体", 10), Brushes.Black, 580 + x, 390 + y);
                g.DrawString(string.Format("二联律：{0}", r.dtxd.Sselcs), new Font("宋体", 10), Brushes.Black, 10 + x, 410 + y);
                g.DrawString(string.Format("室上早数：{0}", r.dtxd.Ssel_ssz), new Font("宋体", 10), Brushes.Black, 200 + x, 410 + y);
                g.DrawString(string.Format("三联律：{0}", r.dtxd.Ssslcs), new Font("宋体", 10), Brushes.Black, 390 + x, 410 + y);
                g.DrawString(string.Format("室上早数：{0}", r.dtxd.Sssl_ssz), new Font("宋体", 10), Brushes.Black, 580 + x, 410 + y);
                g.DrawString(string.Format("成对：{0}", r.dtxd.Sszcdcs), new Font("宋体", 10), Brushes.Black, 10 + x, 430 + y);
                g.DrawString(string.Format("室上早数：{0}", r.dtxd.Sszcd_ssz), new Font("宋体", 10), Brushes.Black, 200 + x, 430 + y);
                g.DrawString(string.Format("心动过速：{0}", r.dtxd.Ssscs), new Font("宋体", 10), Brushes.Black, 390 + x, 430 + y);
                g.DrawString(string.Format("室上早数：{0}", r.dtxd.Sss_ssz), new Font("宋体", 10), Brushes.Black, 580 + x, 430 + y);
                /**QT**/
                g.DrawString(string.Format("QT"), new Font("宋体", 12, FontStyle.Bold), Brushes.Black, 10 + x, 455 + y);
                // The QT box is a single row with a bottom edge at 550 and side edges from 515 to
                // 550.
                g.DrawLine(pen, new Point(x, 500 + y), new Point(800, 500 + y));           //横线
                g.DrawLine(pen, new Point(x, 465 + y), new Point(x, 500 + y));             //左竖线
                g.DrawLine(pen, new Point(800, 465 + y), new Point(800, 500 + y));            //右竖线
                // QT values use three columns 230 units apart.
                g.DrawString(string.Format("QT间期：{0}", r.dtxd.Qtjq), new Font("宋体", 10), Brushes.Black, 10 + x, 480 + y);
                g.DrawString(string.Format("QTc：{0}", r.dtxd.Qtc), new Font("宋体", 10), Brushes.Black, 240 + x, 480 + y);
                g.DrawString(string.Format("QTd：{0}", r.dtxd.Qtd), new Font("宋体", 10), Brushes.Black, 470 + x, 480 + y);
                /****心率变异***/
                if (!rs.XlbyNoShow)
                {
                    // Heart rate variability is drawn only when the XlbyNoShow setting is false;
                    // when it is skipped the band from 560 to 625 stays empty, because later
                    // sections use fixed positions.
                    g.DrawString(string.Format("心率变异"), new Font("宋体", 12, FontStyle.Bold), Brushes.Black, 10 + x, 510 + y);
                    g.DrawLine(pen, new Point(x, 575 + y), new Point(800, 575 + y));           //横线
                    g.DrawLine(pen, new Point(x, 515 + y), new Point(x, 575 + y));             //左竖线
                    g.DrawLine(pen, new Point(800, 515 + y), new Point(800, 575 + y));
                    g.DrawString(string.Format("SDNN：{0}", r.dtxd.Sdnn), new Font("宋体", 10), Brushes.Black, 10 + x, 535 + y);
                    g.DrawString(string.Format("SDANN index：{0}", r.dtxd.Sdannindex), new Font("宋体", 10), Brushes.Black, 240 + x, 535 + y);
                    g.DrawString(string.Format("SDNN index：{0}", r.dtxd.Sdnnindex), new Font("宋体", 10), Brushes.Black, 470 + x, 535 + y);
                    g.DrawString(string.Format("RMSSD：{0}", r.dtxd.Rmssd), new Font("宋体", 10), Brushes.Black, 10 + x, 555 + y);
                    g.DrawString(string.Format("PNN50：{0}", r.dtxd.Pnn50), new Font("宋体", 10), Brushes.Black, 240 + x, 555 + y);
                }
                /****总结*****/
                g.DrawLine(pen, new Point(x, 1005 + y), new Point(800, 1005 + y));       //横线
                // The summary side lines run from 640 to 1025, while the summary's bottom line is
                // at 1055, below the diagnosis lines.
                g.DrawLine(pen, new Point(x, 590 + y), new Point(x, 975 + y));             //左竖线
                g.DrawLine(pen, new Point(800, 590 + y), new Point(800, 975 + y));            //右竖线
                g.DrawString(string.Format("总结"), new Font("宋体", 12, FontStyle.Bold), Brushes.Black, 10 + x, 585 + y);
    
                StringFormat format = new StringFormat();
                format.LineAlignment = StringAlignment.Near;
                // The summary text wraps inside a rectangle starting at (30, 660) that is 725 + y
                // = 775 wide and 145 high; text taller than 145 is clipped at the rectangle's
                // edge.
                g.DrawString(r.dtxd.Zj_bg, new Font("宋体", 10), Brushes.Black, new Rectangle(10 + x, 610 + y, 725 + y, 145), format);
                /*****诊断结果*****/
                g.DrawString(string.Format("诊断结果"), new Font("宋体", 12, FontStyle.Bold), Brushes.Black, 10 + x, 755 + y);
                // The seven diagnosis lines step down 30 units from y 845, except the last, which
                // is 40 below the sixth, at 1035.
                g.DrawString(string.Format("{0}", r.dtxd.Zdjg1), new Font("宋体", 10), Brushes.Black, 10 + x, 795 + y);
                g.DrawString(string.Format("{0}", r.dtxd.Zdjg2), new Font("宋体", 10), Brushes.Black, 10 + x, 825 + y);
                g.DrawString(string.Format("{0}", r.dtxd.Zdjg3), new Font("宋体", 10), Brushes.Black, 10 + x, 855 + y);
                g.DrawString(string.Format("{0}", r.dtxd.Zdjg4), new Font("宋体", 10), Brushes.Black, 10 + x, 885 + y);
                g.DrawString(string.Format("{0}", r.dtxd.Zdjg5), new Font("宋体", 10), Brushes.Black, 10 + x, 915 + y);
                g.DrawString(string.Format("{0}", r.dtxd.Zdjg6), new Font("宋体", 10), Brushes.Black, 10 + x, 945 + y);
                g.DrawString(string.Format("{0}", r.dtxd.Zdjg7), new Font("宋体", 10), Brushes.Black, 10 + x, 985 + y);
                /****医师签字****/
                g.DrawString(string.Format("分析医生："), new Font("宋体", 10), Brushes.Black, 400 + x, 1020 + y);
                // Ysqz names the analysing doctor's signature; a null value makes Trim throw, and
                // the catch block reports it.
                if (r.dtxd.Ysqz.Trim() != string.Empty)
                {
                    // The signature image path is relative to the current working directory,
                    // unlike the font path, which is built from User.rootdir.
                    if (System.IO.File.Exists("./SignedName/" + (r.dtxd.Ysqz.Trim()) + ".png"))
                    {
                        // The image is disposed as soon as it is drawn and is placed at absolute
                        // coordinates (485, 1060), sized 100 by 40, without the x/y offsets.
                        using (Image sign = Image.FromFile("./SignedName/" + (r.dtxd.Ysqz.Trim()) + ".png")) g.DrawImage(sign, 485, 1060, 100, 40);
                    }
                    else
                    {
                        // Without a matching image, the name is written as text in the private
                        // font just right of the label, at (480, 1060).
                        g.DrawString(string.Format("{0}", r.dtxd.Ysqz), f, Brushes.Black, 460 + x, 1010 + y);
                    }
                }
                else
                {
                    // For a blank name, the whitespace value is drawn, so the signature spot looks
                    // empty.
                    g.DrawString(string.Format("{0}", r.dtxd.Ysqz), f, Brushes.Black, 460 + x, 1010 + y);
                }

                // The reviewing doctor's label and name appear only when the ChenckDoctor setting
                // is enabled; the name comes from settings, not from the report.
                if (rs.ChenckDoctor)
                {
                    g.DrawString(string.Format("审核医生："), new Font("宋体", 10), Brushes.Black, 600 + x, 1020 + y);
                    g.DrawString(string.Format("{0}", rs.ChenckDoctorName), f, Brushes.Black, 660 + x, 1010 + y);
                }
                // The page label sits at y 1102, just below the outer frame's bottom line at 1100.
                g.DrawString(string.Format("主报告"), new Font("宋体", 10), Brushes.Black, x, 1052 + y);


            }
            catch (Exception ex)
            {
                // The failure is shown to the user and the method returns normally, so the caller
                // cannot tell that drawing stopped early.
                System.Windows.Forms.MessageBox.Show("主报告显示错误：" + ex.Message);
            }
        }

    }
}
