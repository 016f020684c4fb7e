/*
 * Renders twelve-lead Holter ECG strips as report pages, each with a title block, a dotted 20-unit
 * grid and a fine dot pattern, and every coordinate and font size scaled by fdbs. EN_XdccpdImg
 * builds an English page as a new bitmap from twelve consecutive xdccpd records, one record per
 * lead. PrintXdpd draws a Chinese event page straight onto the caller's Graphics from one xdpd
 * record, which holds all twelve leads. Both methods place the twelve leads on the same fixed
 * baselines, 800 samples per lead, and draw their strokes with the class's pen field.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace braderex.ECGDAL
{
    public partial class PaintReport
    {
        /// <summary>
        /// Builds and returns one 820x1140 (times fdbs) page for page index n, reading records n*12
        /// through n*12+11; for example n=2 reads records 24..35 and prints "Page3".
        /// </summary>
        public Image EN_XdccpdImg(Model.ECG.ReportModel r, Model.ECG.EcgPatientModel p, string Header, Graphics g, int fdbs, int n)//心电长片段
        {
            // The caller's Graphics only supplies the bitmap's resolution; g is then pointed at
            // the bitmap, so all drawing below lands in the returned image.
            Image image = new Bitmap(820 * fdbs, 1140 * fdbs, g);
            g = Graphics.FromImage(image);
            int HdLr = 5 * fdbs;
            int HdQb = 50 * fdbs;//Y轴文字上下距离
            // X is the left margin shared by the traces, lead labels and grid; Y is the top edge
            // of the grid.
            int X = 5 * fdbs;//X轴基准
            int Y = 120 * fdbs;//Y轴基准

            // Each lead loop overwrites entries 0..799, so entry i-1 always holds the previous
            // point of the current lead.
            Point[] Pt = new Point[9600];
            //I
            string[] HolterData_1 = r.xdccpd[n * 12 + 0].HolterData.Split(';');
            // Sample i is drawn at x = i*fdbs + X, so the 800 samples span exactly the 800*fdbs
            // grid width.
            for (int i = 0; i < 800; i++)
            {
                // Baseline 126*fdbs minus half the sample, so larger values plot higher; here the
                // halving happens before scaling, so with fdbs=2 a sample of 3 moves 2 pixels
                // (3/2=1, then times 2).
                Pt[i] = new Point(i * fdbs + X, 126 * fdbs - int.Parse(HolterData_1[i]) / 2 * fdbs);
                // The first point only places the label; lines start from the second point,
                // joining each point to the one before it.
                if (i == 0) g.DrawString(string.Format("I"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, X, fdbs * 140);
                else g.DrawLine(pen, Pt[i - 1], Pt[i]);
            }
            //II
            string[] HolterData_2 = r.xdccpd[n * 12 + 1].HolterData.Split(';');
            for (int i = 0; i < 800; i++)
            {
                // Here scaling comes before halving: with fdbs=2 a sample of 3 moves 3 pixels
                // (2*3=6, 6/2=3), and a sample of 40 with fdbs=1 lands at y=206-20=186.
                Pt[i] = new Point(fdbs * i + X, 206 * fdbs - fdbs * int.Parse(HolterData_2[i]) / 2);
                if (i == 0) g.DrawString(string.Format("II"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, X, fdbs * 221);
                else g.DrawLine(pen, Pt[i - 1], Pt[i]);
            }
            //III
            string[] HolterData_3 = r.xdccpd[n * 12 + 2].HolterData.Split(';');
            for (int i = 0; i < 800; i++)
            {
                Pt[i] = new Point(fdbs * i + X, fdbs * 286 - fdbs * int.Parse(HolterData_3[i]) / 2);
                if (i == 0) g.DrawString(string.Format("III"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, X, fdbs * 302);
                else g.DrawLine(pen, Pt[i - 1], Pt[i]);
            }
            //aVF
            string[] HolterData_4 = r.xdccpd[n * 12 + 3].HolterData.Split(';');
            for (int i = 0; i < 800; i++)
            {
                // Baselines run 80 units apart, except the gaps of 110 before aVF, 50 before V1
                // and 90 before V3; the label y offsets also differ per lead.
                Pt[i] = new Point(fdbs * i + X, fdbs * 396 - fdbs * int.Parse(HolterData_4[i]) / 2);
                if (i == 0) g.DrawString(string.Format("AVF"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, X, fdbs * 383);
                else g.DrawLine(pen, Pt[i - 1], Pt[i]);
            }
            //aVL
            string[] HolterData_5 = r.xdccpd[n * 12 + 4].HolterData.Split(';');
            for (int i = 0; i < 800; i++)
            {
                Pt[i] = new Point(fdbs * i + X, fdbs * 476 - fdbs * int.Parse(HolterData_5[i]) / 2);
                if (i == 0) g.DrawString(string.Format("AVL"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, X, fdbs * 464);
                else g.DrawLine(pen, Pt[i - 1], Pt[i]);
            }
            //aVR
            string[] HolterData_6 = r.xdccpd[n * 12 + 5].HolterData.Split(';');
            for (int i = 0; i < 800; i++)
            {
                Pt[i] = new Point(fdbs * i + X, fdbs * 556 - fdbs * int.Parse(HolterData_6[i]) / 2);
                if (i == 0) g.DrawString(string.Format("AVR"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, X, fdbs * 545);
                else g.DrawLine(pen, Pt[i - 1], Pt[i]);
            }
            //V1
            string[] HolterData_7 = r.xdccpd[n * 12 + 6].HolterData.Split(';');
            for (int i = 0; i < 800; i++)
            {
                Pt[i] = new Point(fdbs * i + X, fdbs * 606 - fdbs * int.Parse(HolterData_7[i]) / 2);
                if (i == 0) g.DrawString(string.Format("V1"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, X, fdbs * 626);
                else g.DrawLine(pen, Pt[i - 1], Pt[i]);
            }
            //V2
            string[] HolterData_8 = r.xdccpd[n * 12 + 7].HolterData.Split(';');
            for (int i = 0; i < 800; i++)
            {
                Pt[i] = new Point(fdbs * i + X, fdbs * 686 - fdbs * int.Parse(HolterData_8[i]) / 2);
                if (i == 0) g.DrawString(string.Format("V2"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, X, fdbs * 707);
                else g.DrawLine(pen, Pt[i - 1], Pt[i]);
            }
            //V3
            string[] HolterData_9 = r.xdccpd[n * 12 + 8].HolterData.Split(';');
            for (int i = 0; i < 800; i++)
            {
                Pt[i] = new Point(fdbs * i + X, fdbs * 776 - fdbs * int.Parse(HolterData_9[i]) / 2);
                if (i == 0) g.DrawString(string.Format("V3"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, X, fdbs * 788);
                else g.DrawLine(pen, Pt[i - 1], Pt[i]);
            }
            //V4
            string[] HolterData_10 = r.xdccpd[n * 12 + 9].HolterData.Split(';');
            for (int i = 0; i < 800; i++)
            {
                Pt[i] = new Point(fdbs * i + X, fdbs * 866 - fdbs * int.Parse(HolterData_10[i]) / 2);
                if (i == 0) g.DrawString(string.Format("V4"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, X, fdbs * 869);
                else g.DrawLine(pen, Pt[i - 1], Pt[i]);
            }
            //V5
            string[] HolterData_11 = r.xdccpd[n * 12 + 10].HolterData.Split(';');
            for (int i = 0; i < 800; i++)
            {
                Pt[i] = new Point(fdbs * i + X, fdbs * 946 - fdbs * int.Parse(HolterData_11[i]) / 2);
                if (i == 0) g.DrawString(string.Format("V5"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, X, fdbs * 950);
                else g.DrawLine(pen, Pt[i - 1], Pt[i]);
            }
            //V6
            string[] HolterData_12 = r.xdccpd[n * 12 + 11].HolterData.Split(';');
            for (int i = 0; i < 800; i++)
            {
                Pt[i] = new Point(fdbs * i + X, fdbs * 1026 - fdbs * int.Parse(HolterData_12[i]) / 2);
                if (i == 0) g.DrawString(string.Format("V6"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, X, fdbs * 1031);
                else g.DrawLine(pen, Pt[i - 1], Pt[i]);
            }
            //格子
            Pen p1 = new Pen(Color.Black, 1);
            p1.DashStyle = DashStyle.Dot;
            // Header and subtitle are placed at fixed x offsets, not centred on their measured
            // width.
            g.DrawString(string.Format("{0}", Header), new Font("宋体", fdbs * 15), Brushes.Black, fdbs * 250, fdbs * 30);//标题
            g.DrawString(string.Format("Multi lead synchronous long-term HOLTER dynamic ECG report"), new Font("宋体", fdbs * 15), Brushes.Black, fdbs * 140, fdbs * 60);//标题副
            g.DrawString(string.Format("Name:{0}", p.Name), new Font("宋体", fdbs * 12), Brushes.Black, X, fdbs * 100 + fdbs);
            // Bxqd divided by 100 is passed to AddSeconds, offsetting the patient's StartTime to
            // the time of this page's first record.
            g.DrawString("Date:" + p.StartTime.AddSeconds(Convert.ToDouble(r.xdccpd[n * 12].Bxqd / 100)).ToString(), new Font("宋体", fdbs * 11), Brushes.Black, HdLr + fdbs * 200, fdbs * 100);
            g.DrawString(string.Format("1mv=10mm(1:1)"), new Font("宋体", fdbs * 10), Brushes.Black, X, fdbs * 120);
            // The page number and footer sit HdQb below the 1055 line, in the bottom margin under
            // the grid.
            g.DrawString(string.Format("Page{0}", n + 1), new Font("宋体", fdbs * 12), Brushes.Black, X + fdbs * 750, fdbs * 1055 + HdQb);//页数线
            g.DrawString(string.Format("{0}", "ST-T Chart"), new Font("宋体", fdbs * 10), Brushes.Black, HdLr, fdbs * 1055 + HdQb);
            // Vertical grid lines every 20*fdbs from 0 to 800*fdbs inclusive (the +1 keeps the
            // last one): 41 lines.
            for (int i = 0; i < 800 * fdbs + 1; i += 20 * fdbs)
                g.DrawLine(p1, new Point(i + X, Y), new Point(i + X, Y + fdbs * 980));
            // Horizontal lines every 20*fdbs from 0 to 980*fdbs inclusive: 50 lines, so the grid
            // ends at Y+980*fdbs.
            for (int i = 0; i < fdbs * 980 + 1; i += 20 * fdbs)
                g.DrawLine(p1, new Point(X, i + Y), new Point(fdbs * 800 + X, i + Y));

            SolidBrush s = new SolidBrush(System.Drawing.Color.FromArgb(103, 103, 103));
            // Dots every 4*fdbs: 245 rows (0..976) by 201 columns (0..800), each fdbs by fdbs;
            // drawn after the traces, so they overlay them.
            for (int o = 0; o < 980 * fdbs; o += (4 * fdbs))
                for (int m = 0; m < 804 * fdbs; m += (4 * fdbs))
                {
                    g.FillEllipse(s, m + X,
                                  o + Y, fdbs, fdbs);
                }
            g.DrawImage(image, 0, 0, 0, 0);
            // The caller receives the bitmap and decides how to use and release it.
            return image;
        }
        /// <summary>
        /// Draws event page n directly onto the given Graphics; nothing is returned, and the page
        /// size is whatever surface g belongs to.
        /// </summary>
        public void PrintXdpd(Model.ECG.ReportModel r, Model.ECG.EcgPatientModel p, string Header, Graphics g, int fdbs, int n)
        {
            int HdLr = 5 * fdbs;
            int HdQb = 50 * fdbs;//Y轴文字上下距离
            int X = 5 * fdbs;//X轴基准
            int Y = 120 * fdbs;//Y轴基准

            Point[] Pt = new Point[9600];
            //I
            string[] ary = r.xdpd[n].HolterData.Replace("@@", "@").Split('@');
            // The record holds all twelve leads joined by '@'; "@@" is first collapsed once, so
            // "a@@b" gives ["a","b"], but "a@@@b" still gives an empty middle segment, and fewer
            // than 12 segments throws IndexOutOfRangeException.
            string[] HolterData_1 = ary[0].Split(';');

            for (int i = 0; i < 800; i++)
            {
                // Same mapping as the first lead of EN_XdccpdImg: baseline 126*fdbs, sample halved
                // before scaling.
                Pt[i] = new Point(i * fdbs + X, 126 * fdbs - int.Parse(HolterData_1[i]) / 2 * fdbs);
                if (i == 0) g.DrawString(string.Format("I"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, X, fdbs * 140);
                else g.DrawLine(pen, Pt[i - 1], Pt[i]);
            }
            //II
            string[] HolterData_2 = ary[1].Split(';');
            for (int i = 0; i < 800; i++)
            {
                // Leads II to V6 use the same baselines and label positions as EN_XdccpdImg, so
                // the two page types line up.
                Pt[i] = new Point(fdbs * i + X, 206 * fdbs - fdbs * int.Parse(HolterData_2[i]) / 2);
                if (i == 0) g.DrawString(string.Format("II"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, X, fdbs * 221);
                else g.DrawLine(pen, Pt[i - 1], Pt[i]);
            }
            //III
            string[] HolterData_3 = ary[2].Split(';');
            for (int i = 0; i < 800; i++)
            {
                Pt[i] = new Point(fdbs * i + X, fdbs * 286 - fdbs * int.Parse(HolterData_3[i]) / 2);
                if (i == 0) g.DrawString(string.Format("III"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, X, fdbs * 302);
                else g.DrawLine(pen, Pt[i - 1], Pt[i]);
            }
            //aVF
            string[] HolterData_4 = ary[3].Split(';');
            for (int i = 0; i < 800; i++)
            {
                Pt[i] = new Point(fdbs * i + X, fdbs * 396 - fdbs * int.Parse(HolterData_4[i]) / 2);
                if (i == 0) g.DrawString(string.Format("AVF"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, X, fdbs * 383);
                else g.DrawLine(pen, Pt[i - 1], Pt[i]);
            }
            //aVL
            string[] HolterData_5 = ary[4].Split(';');
            for (int i = 0; i < 800; i++)
            {
                Pt[i] = new Point(fdbs * i + X, fdbs * 476 - fdbs * int.Parse(HolterData_5[i]) / 2);
                if (i == 0) g.DrawString(string.Format("AVL"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, X, fdbs * 464);
                else g.DrawLine(pen, Pt[i - 1], Pt[i]);
            }
            //aVR
            string[] HolterData_6 = ary[5].Split(';');
            for (int i = 0; i < 800; i++)
            {
                Pt[i] = new Point(fdbs * i + X, fdbs * 556 - fdbs * int.Parse(HolterData_6[i]) / 2);
                if (i == 0) g.DrawString(string.Format("AVR"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, X, fdbs * 545);
                else g.DrawLine(pen, Pt[i - 1], Pt[i]);
            }
            //V1
            string[] HolterData_7 = ary[6].Split(';');
            for (int i = 0; i < 800; i++)
            {
                Pt[i] = new Point(fdbs * i + X, fdbs * 606 - fdbs * int.Parse(HolterData_7[i]) / 2);
                if (i == 0) g.DrawString(string.Format("V1"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, X, fdbs * 626);
                else g.DrawLine(pen, Pt[i - 1], Pt[i]);
            }
            //V2
            string[] HolterData_8 = ary[7].Split(';');
            for (int i = 0; i < 800; i++)
            {
                Pt[i] = new Point(fdbs * i + X, fdbs * 686 - fdbs * int.Parse(HolterData_8[i]) / 2);
                if (i == 0) g.DrawString(string.Format("V2"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, X, fdbs * 707);
                else g.DrawLine(pen, Pt[i - 1], Pt[i]);
            }
            //V3
            string[] HolterData_9 = ary[8].Split(';');
            for (int i = 0; i < 800; i++)
            {
                Pt[i] = new Point(fdbs * i + X, fdbs * 776 - fdbs * int.Parse(HolterData_9[i]) / 2);
                if (i == 0) g.DrawString(string.Format("V3"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, X, fdbs * 788);
                else g.DrawLine(pen, Pt[i - 1], Pt[i]);
            }
            //V4
            string[] HolterData_10 = ary[9].Split(';');
            for (int i = 0; i < 800; i++)
            {
                Pt[i] = new Point(fdbs * i + X, fdbs * 866 - fdbs * int.Parse(HolterData_10[i]) / 2);
                if (i == 0) g.DrawString(string.Format("V4"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, X, fdbs * 869);
                else g.DrawLine(pen, Pt[i - 1], Pt[i]);
            }
            //V5
            string[] HolterData_11 = ary[10].Split(';');
            for (int i = 0; i < 800; i++)
            {
                Pt[i] = new Point(fdbs * i + X, fdbs * 946 - fdbs * int.Parse(HolterData_11[i]) / 2);
                if (i == 0) g.DrawString(string.Format("V5"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, X, fdbs * 950);
                else g.DrawLine(pen, Pt[i - 1], Pt[i]);
            }
            //V6
            string[] HolterData_12 = ary[11].Split(';');
            for (int i = 0; i < 800; i++)
            {
                Pt[i] = new Point(fdbs * i + X, fdbs * 1026 - fdbs * int.Parse(HolterData_12[i]) / 2);
                if (i == 0) g.DrawString(string.Format("V6"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, X, fdbs * 1031);
                else g.DrawLine(pen, Pt[i - 1], Pt[i]);
            }
            //格子
            Pen p1 = new Pen(Color.Black, 1);
            p1.DashStyle = DashStyle.Dot;
            // The header x is 300*fdbs here, compared with 250*fdbs on the English page.
            g.DrawString(string.Format("{0}", Header), new Font("宋体", fdbs * 15), Brushes.Black, fdbs * 300, fdbs * 30);//标题

            // The event description zdmc shares row 100 with the name and time, starting 500*fdbs
            // right of HdLr.
            g.DrawString(string.Format("事件描述：{0}", r.xdpd[n].zdmc), new Font("宋体", fdbs * 11), Brushes.Black, HdLr + fdbs * 500, fdbs * 100);


            g.DrawString(string.Format("多导联同步长程HOLTER心电事件片段图"), new Font("宋体", fdbs * 15), Brushes.Black, fdbs * 205, fdbs * 60);//标题
            g.DrawString(string.Format("姓名：{0}", p.Name), new Font("宋体", fdbs * 12), Brushes.Black, X, fdbs * 100);


            // bxqd is divided by 100 and passed to AddSeconds, then the time is printed with a
            // Chinese year-month-day-hour-minute-second pattern.
            g.DrawString("发生时间：" + p.StartTime.AddSeconds(Convert.ToDouble(r.xdpd[n].bxqd / 100)).ToString("yyyy年MM月dd日HH时mm分ss秒"), new Font("宋体", fdbs * 11), Brushes.Black, HdLr + fdbs * 200, fdbs * 100);
            g.DrawString(string.Format("1mv=10mm(1:1)"), new Font("宋体", fdbs * 10), Brushes.Black, X, fdbs * 120);
            // Page number is n+1, because n is the zero-based index into xdpd.
            g.DrawString(string.Format("第{0}页", n + 1), new Font("宋体", fdbs * 12), Brushes.Black, X + fdbs * 750, fdbs * 1055 + HdQb);//页数线
            g.DrawString(string.Format("{0}", "心电事件片段图"), new Font("宋体", fdbs * 10), Brushes.Black, HdLr, fdbs * 1055 + HdQb);
            // Same 41 vertical and 50 horizontal dotted lines as the English page.
            for (int i = 0; i < 800 * fdbs + 1; i += 20 * fdbs)
                g.DrawLine(p1, new Point(i + X, Y), new Point(i + X, Y + fdbs * 980));
            for (int i = 0; i < fdbs * 980 + 1; i += 20 * fdbs)
                g.DrawLine(p1, new Point(X, i + Y), new Point(fdbs * 800 + X, i + Y));

            SolidBrush s = new SolidBrush(Color.FromArgb(103, 103, 103));
            for (int o = 0; o < 980 * fdbs; o += (4 * fdbs))
                for (int m = 0; m < 804 * fdbs; m += (4 * fdbs))
                {
                    // Dots here are fdbs wide but 2*fdbs tall, unlike the round dots of
                    // EN_XdccpdImg.
                    g.FillEllipse(s, m + X,
                                  o + Y, fdbs, 2 * fdbs);
                }
        }

    }
}
