/*
 * Renders one A4-proportioned ECG report page as a bitmap, with twelve lead traces, header text
 * and a dotted grid with fine dots. EN_XdpdImg builds an English event page from one r.xdpd entry,
 * whose HolterData holds all twelve leads. XdccpdImg builds a Chinese ST-T page from twelve
 * consecutive r.xdccpd entries, one lead each. Both follow the same order: create the bitmap, plot
 * each lead from integer samples around a fixed baseline, write the labels and patient text, then
 * draw the grid over everything. fdbs scales every coordinate, so fdbs 2 gives a 1640×2280 image
 * with the same layout.
 */
using System;
using System.Drawing;
using braderex.Model.ECG;
using System.Drawing.Drawing2D;

namespace braderex.ECGDAL
{
    public partial class PaintReport
    {
        ///<summary>
        /// 动态心电事件图 英文版
        /// </summary>
        public Image EN_XdpdImg(ReportModel r, EcgPatientModel p, string Header, Graphics g, Int32 fdbs, Int32 n)
        {
            // The passed Graphics only supplies the resolution for the new 820×1140 (times fdbs)
            // bitmap. All drawing below goes to the bitmap, not to the caller's surface.
            Image image = new Bitmap(820 * fdbs, 1140 * fdbs, g);//创建一个空白的图片对象;
            // Reassigning g sends every following draw call to the new image.
            g = Graphics.FromImage(image);
            int s = 5 * fdbs;
            int h = 50 * fdbs;
            int l = 5 * fdbs;
            // The grid starts 120*fdbs from the top and spans 980*fdbs, so its bottom is at
            // 1100*fdbs.
            int gridTop = 120 * fdbs;
            Point[] pointArr = new Point[9600];
            // HolterData holds one segment per lead, separated by '@'. One pass turns each "@@"
            // into "@" before splitting. Each segment is a ';'-separated list of integers, and
            // segment indexes 0 to 11 map to leads I, II, III, AVF, AVL, AVR, V1 to V6 in that
            // order. Fewer than 12 segments, fewer than 800 values in a segment, or a non-integer
            // value throws.
            string[] allDs1 = r.xdpd[n].HolterData.Replace("@@", "@").Split('@');

            #region
            // Only the first 800 values of each segment are plotted, at one fdbs step per sample.
            // That takes x from 5*fdbs to 804*fdbs.
            string[] am1 = allDs1[0].Split(';');
            for (int j = 0; j < 800; j++)
            {
                // The baseline is 126*fdbs below the page top, and each sample unit lifts the
                // trace by half an fdbs step. At fdbs 2 a sample of 100 sits 100 pixels above the
                // baseline.
                pointArr[j] = new Point(j * fdbs + l, 126 * fdbs - int.Parse(am1[j]) / 2 * fdbs);
                // The first sample places the lead name just below its baseline and draws no
                // segment. Every later sample joins the previous point with a straight line.
                if (j == 0)
                {
                    g.DrawString(String.Format("I"), new Font("宋体", 12 * fdbs, FontStyle.Bold),
                        Brushes.Black, l, fdbs * 140);
                }
                else
                {
                    // pen is a member of the class, not a local. It strokes every trace in both
                    // methods.
                    g.DrawLine(pen, pointArr[j - 1], pointArr[j]);
                }
            }
            // Each lead gets its own baseline, in fdbs units: 126, 206, 286, 396, 476, 556, 606,
            // 686, 776, 866, 946 and 1026. A trace that swings far enough can overlap its
            // neighbour.
            string[] am2 = allDs1[1].Split(';');
            for (int j = 0; j < 800; j++)
            {
                // From lead II on, fdbs multiplies the sample before the division by 2. With fdbs
                // 2 and a sample of 150, y = 412 - 300/2 = 262, 150 pixels above the baseline.
                // Negative samples fall below the baseline.
                pointArr[j] = new Point(j * fdbs + l, 206 * fdbs - fdbs * int.Parse(am2[j]) / 2);
                if (j == 0)
                {
                    g.DrawString(String.Format("II"), new Font("宋体", 12 * fdbs, FontStyle.Bold),
                        Brushes.Black, l, fdbs * 221);
                }
                else
                {
                    g.DrawLine(pen, pointArr[j - 1], pointArr[j]);
                }
            }
            string[] am3 = allDs1[2].Split(';');
            for (int j = 0; j < 800; j++)
            {
                pointArr[j] = new Point(j * fdbs + l, 286 * fdbs - fdbs * int.Parse(am3[j]) / 2);
                if (j == 0)
                {
                    g.DrawString(String.Format("III"), new Font("宋体", 12 * fdbs, FontStyle.Bold),
                        Brushes.Black, l, fdbs * 302);
                }
                else
                {
                    g.DrawLine(pen, pointArr[j - 1], pointArr[j]);
                }
            }
            string[] am4 = allDs1[3].Split(';');
            for (int j = 0; j < 800; j++)
            {
                pointArr[j] = new Point(j * fdbs + l, fdbs * 396 - fdbs * int.Parse(am4[j]) / 2);
                if (j == 0)
                {
                    // For AVF, AVL and AVR the label y is smaller than the baseline, so these
                    // three names sit above their traces. The other leads have their names below.
                    g.DrawString(String.Format("AVF"), new Font("宋体", 12 * fdbs, FontStyle.Bold),
                        Brushes.Black, l, fdbs * 383);
                }
                else
                {
                    g.DrawLine(pen, pointArr[j - 1], pointArr[j]);
                }
            }
            string[] am5 = allDs1[4].Split(';');
            for (int j = 0; j < 800; j++)
            {
                pointArr[j] = new Point(j * fdbs + l, fdbs * 476 - fdbs * int.Parse(am5[j]) / 2);
                if (j == 0)
                {
                    g.DrawString(String.Format("AVL"), new Font("宋体", 12 * fdbs, FontStyle.Bold),
                        Brushes.Black, l, fdbs * 464);
                }
                else
                {
                    g.DrawLine(pen, pointArr[j - 1], pointArr[j]);
                }
            }
            string[] am6 = allDs1[5].Split(';');
            for (int j = 0; j < 800; j++)
            {
                pointArr[j] = new Point(j * fdbs + l, fdbs * 556 - fdbs * int.Parse(am6[j]) / 2);
                if (j == 0)
                {
                    g.DrawString(String.Format("AVR"), new Font("宋体", 12 * fdbs, FontStyle.Bold),
                        Brushes.Black, l, fdbs * 545);
                }
                else
                {
                    g.DrawLine(pen, pointArr[j - 1], pointArr[j]);
                }
            }
            string[] am7 = allDs1[6].Split(';');
            for (int j = 0; j < 800; j++)
            {
                pointArr[j] = new Point(j * fdbs + l, fdbs * 606 - fdbs * int.Parse(am7[j]) / 2);
                if (j == 0)
                {
                    g.DrawString(String.Format("V1"), new Font("宋体", 12 * fdbs, FontStyle.Bold),
                        Brushes.Black, l, fdbs * 626);
                }
                else
                {
                    g.DrawLine(pen, pointArr[j - 1], pointArr[j]);
                }
            }
            string[] am8 = allDs1[7].Split(';');
            for (int j = 0; j < 800; j++)
            {
                pointArr[j] = new Point(j * fdbs + l, fdbs * 686 - fdbs * int.Parse(am8[j]) / 2);
                if (j == 0)
                {
                    g.DrawString(String.Format("V2"), new Font("宋体", 12 * fdbs, FontStyle.Bold),
                        Brushes.Black, l, fdbs * 707);
                }
                else
                {
                    g.DrawLine(pen, pointArr[j - 1], pointArr[j]);
                }
            }
            string[] am9 = allDs1[8].Split(';');
            for (int j = 0; j < 800; j++)
            {
                pointArr[j] = new Point(j * fdbs + l, fdbs * 776 - fdbs * int.Parse(am9[j]) / 2);
                if (j == 0)
                {
                    g.DrawString(String.Format("V3"), new Font("宋体", 12 * fdbs, FontStyle.Bold),
                        Brushes.Black, l, fdbs * 788);
                }
                else
                {
                    g.DrawLine(pen, pointArr[j - 1], pointArr[j]);
                }
            }
            string[] am10 = allDs1[9].Split(';');
            for (int j = 0; j < 800; j++)
            {
                pointArr[j] = new Point(j * fdbs + l, fdbs * 866 - fdbs * int.Parse(am10[j]) / 2);
                if (j == 0)
                {
                    g.DrawString(String.Format("V4"), new Font("宋体", 12 * fdbs, FontStyle.Bold),
                        Brushes.Black, l, fdbs * 869);
                }
                else
                {
                    g.DrawLine(pen, pointArr[j - 1], pointArr[j]);
                }
            }
            string[] am11 = allDs1[10].Split(';');
            for (int j = 0; j < 800; j++)
            {
                pointArr[j] = new Point(j * fdbs + l,
                    fdbs * 946 - fdbs * int.Parse(am11[j]) / 2);
                if (j == 0)
                {
                    g.DrawString(String.Format("V5"),
                        new Font("宋体", 12 * fdbs, FontStyle.Bold),
                        Brushes.Black, l, fdbs * 950);
                }
                else
                {
                    g.DrawLine(pen, pointArr[j - 1], pointArr[j]);
                }
            }
            // Segment 11 is the last one read. Any further '@' segments in HolterData are ignored.
            string[] am12 = allDs1[11].Split(';');
            for (int j = 0; j < 800; j++)
            {
                pointArr[j] = new Point(j * fdbs + l, fdbs * 1026 - fdbs * int.Parse(am12[j]) / 2);
                if (j == 0)
                {
                    g.DrawString(String.Format("V6"), new Font("宋体", 12 * fdbs, FontStyle.Bold),
                        Brushes.Black, l, fdbs * 1031);
                }
                else
                {
                    g.DrawLine(pen, pointArr[j - 1], pointArr[j]);
                }
            }
            #endregion
            // This dotted 1-pixel pen draws the major grid lines at 20*fdbs spacing.
            Pen mypen = new Pen(Color.Black, 1.0f);//画钢笔
            mypen.DashStyle = DashStyle.Dot; //Pen的样式为点线
            // The caller's Header is centred only by its fixed x of 200*fdbs, so long headers run
            // to the right.
            g.DrawString(String.Format("{0}", Header), new Font("宋体", fdbs * 15), Brushes.Black, fdbs * 200, fdbs * 30);
            // zdmc of the selected event is printed as the event name on the patient line.
            g.DrawString(String.Format("Events:{0}", r.xdpd[n].zdmc), new Font("宋体", fdbs * 11), Brushes.Black, s + fdbs * 400, fdbs * 100);
            g.DrawString(String.Format("Multi lead synchronous long-term HOLTER dynamic ECG report"), new Font("宋体", fdbs * 15), Brushes.Black, fdbs * 140, fdbs * 60);
            g.DrawString(String.Format("Name:{0}", p.Name), new Font("宋体", fdbs * 12), Brushes.Black, l, fdbs * 100);
            // The event time is the patient's StartTime plus bxqd divided by 100, taken as
            // seconds. A bxqd of 6000 adds one minute. The result is printed in the current
            // culture's default date and time format. StartTime must convert to a DateTime, or
            // this throws.
            g.DrawString(String.Format("Date:{0}", Convert.ToDateTime(p.StartTime).AddSeconds(Convert.ToDouble(r.xdpd[n].bxqd / 100)).ToString()), new Font("宋体", fdbs * 11), Brushes.Black, s + fdbs * 200, fdbs * 100);
            g.DrawString(String.Format("1mv=10mm(1:1)"), new Font("宋体", fdbs * 10), Brushes.Black, l, fdbs * 120);
            // Pages are numbered from 1, so event index n prints as page n+1. The footer sits at
            // 1055*fdbs + h, which is 1105*fdbs.
            g.DrawString(String.Format("Page{0}", (n + 1)), new Font("宋体", fdbs * 12), Brushes.Black, l + fdbs * 750, fdbs * 1055 + h);
            g.DrawString(String.Format("{0}", "Events Chart"), new Font("宋体", fdbs * 10), Brushes.Black, s, fdbs * 1055 + h);
            // The +1 in the bound keeps the last line at x = 800*fdbs. That gives 41 vertical
            // lines, from l to 805*fdbs.
            for (int i = 0; i < 800 * fdbs + 1; i += 20 * fdbs)
            {
                g.DrawLine(mypen, new Point(i + l, gridTop), new Point(i + l, gridTop + fdbs * 980));
            }
            // The same inclusive bound gives 50 horizontal lines from gridTop down to gridTop +
            // 980*fdbs.
            for (int j = 0; j < 980 * fdbs + 1; j += 20 * fdbs)
                g.DrawLine(mypen, new Point(l, j + gridTop), new Point(fdbs * 800 + l, j + gridTop));
            SolidBrush br = new SolidBrush(Color.FromArgb(103, 103, 103));
            // Fine dots every 4*fdbs make five small squares per major square. The row bound
            // excludes 980*fdbs, giving 245 rows of 201 dots. At fdbs 1 that is 49,245 one-pixel
            // dots, painted over the traces because the grid is drawn last.
            for (int j = 0; j < 980 * fdbs; j += 4 * fdbs)
            {
                for (int j1 = 0; j1 < 804 * fdbs; j1 += 4 * fdbs)
                {
                    g.FillEllipse(br, j1 + l, j + gridTop, fdbs, fdbs);
                }
            }
            g.DrawImage(image, 0, 0, 0, 0);
            // The caller receives the bitmap and is responsible for it.
            return image;
        }


        /// <summary>
        /// 动态心电ST-T参考图
        /// </summary>
        public Image XdccpdImg(ReportModel r, EcgPatientModel p, string Header, Graphics g, Int32 fdbs, Int32 n)
        {
            // The ST-T page uses the same canvas, scale, lead baselines, label positions and grid
            // as the English event page. Only its data source and its Chinese texts differ.
            Image image = new Bitmap(820 * fdbs, 1140 * fdbs, g);//创建一个空白的图片对象;
            g = Graphics.FromImage(image);
            int s = 5 * fdbs;
            int h = 50 * fdbs;
            int l = 5 * fdbs;
            int gridTop = 120 * fdbs;
            Point[] pointArr = new Point[9600];
            // Here each r.xdccpd entry carries a single lead, and page n uses the twelve entries
            // starting at n*12. Page 2 reads entries 24 to 35. The list must therefore hold at
            // least 12*(n+1) entries, each with at least 800 integer values.
            string[] allDs1 = r.xdccpd[n * 12].HolterData.Split(';');
           
            #region
            // The first entry of the page supplies lead I. Its start time is also used for the
            // page's date line.
            string[] am1 = allDs1;
            for (int j = 0; j < 800; j++)
            {
                // The scaling matches the English chart: baseline 126*fdbs below the page top,
                // half an fdbs step per sample unit.
                pointArr[j] = new Point(j * fdbs + l, 126 * fdbs - int.Parse(am1[j]) / 2 * fdbs);
                if (j == 0)
                {
                    g.DrawString(String.Format("I"), new Font("宋体", 12 * fdbs, FontStyle.Bold),
                        Brushes.Black, l, fdbs * 140);
                }
                else
                {
                    g.DrawLine(pen, pointArr[j - 1], pointArr[j]);
                }
            }
            // Entry n*12+1 is lead II. Each following lead takes the next entry in order, through
            // V6 at n*12+11.
            string[] am2 = r.xdccpd[n * 12 + 1].HolterData.Split(';');
            for (int j = 0; j < 800; j++)
            {
                pointArr[j] = new Point(j * fdbs + l, 206 * fdbs - fdbs * int.Parse(am2[j]) / 2);
                if (j == 0)
                {
                    g.DrawString(String.Format("II"), new Font("宋体", 12 * fdbs, FontStyle.Bold),
                        Brushes.Black, l, fdbs * 221);
                }
                else
                {
                    g.DrawLine(pen, pointArr[j - 1], pointArr[j]);
                }
            }
            string[] am3 = r.xdccpd[n * 12 + 2].HolterData.Split(';');
            for (int j = 0; j < 800; j++)
            {
                pointArr[j] = new Point(j * fdbs + l, 286 * fdbs - fdbs * int.Parse(am3[j]) / 2);
                if (j == 0)
                {
                    g.DrawString(String.Format("III"), new Font("宋体", 12 * fdbs, FontStyle.Bold),
                        Brushes.Black, l, fdbs * 302);
                }
                else
                {
                    g.DrawLine(pen, pointArr[j - 1], pointArr[j]);
                }
            }
            string[] am4 = r.xdccpd[n * 12 + 3].HolterData.Split(';');
            for (int j = 0; j < 800; j++)
            {
                pointArr[j] = new Point(j * fdbs + l, fdbs * 396 - fdbs * int.Parse(am4[j]) / 2);
                if (j == 0)
                {
                    g.DrawString(String.Format("AVF"), new Font("宋体", 12 * fdbs, FontStyle.Bold),
                        Brushes.Black, l, fdbs * 383);
                }
                else
                {
                    g.DrawLine(pen, pointArr[j - 1], pointArr[j]);
                }
            }
            string[] am5 = r.xdccpd[n * 12 + 4].HolterData.Split(';');
            for (int j = 0; j < 800; j++)
            {
                pointArr[j] = new Point(j * fdbs + l, fdbs * 476 - fdbs * int.Parse(am5[j]) / 2);
                if (j == 0)
                {
                    g.DrawString(String.Format("AVL"), new Font("宋体", 12 * fdbs, FontStyle.Bold),
                        Brushes.Black, l, fdbs * 464);
                }
                else
                {
                    g.DrawLine(pen, pointArr[j - 1], pointArr[j]);
                }
            }
            string[] am6 = r.xdccpd[n * 12 + 5].HolterData.Split(';');
            for (int j = 0; j < 800; j++)
            {
                pointArr[j] = new Point(j * fdbs + l, fdbs * 556 - fdbs * int.Parse(am6[j]) / 2);
                if (j == 0)
                {
                    g.DrawString(String.Format("AVR"), new Font("宋体", 12 * fdbs, FontStyle.Bold),
                        Brushes.Black, l, fdbs * 545);
                }
                else
                {
                    g.DrawLine(pen, pointArr[j - 1], pointArr[j]);
                }
            }
            string[] am7 = r.xdccpd[n * 12 + 6].HolterData.Split(';');
            for (int j = 0; j < 800; j++)
            {
                pointArr[j] = new Point(j * fdbs + l, fdbs * 606 - fdbs * int.Parse(am7[j]) / 2);
                if (j == 0)
                {
                    g.DrawString(String.Format("V1"), new Font("宋体", 12 * fdbs, FontStyle.Bold),
                        Brushes.Black, l, fdbs * 626);
                }
                else
                {
                    g.DrawLine(pen, pointArr[j - 1], pointArr[j]);
                }
            }
            string[] am8 = r.xdccpd[n * 12 + 7].HolterData.Split(';');
            for (int j = 0; j < 800; j++)
            {
                pointArr[j] = new Point(j * fdbs + l, fdbs * 686 - fdbs * int.Parse(am8[j]) / 2);
                if (j == 0)
                {
                    g.DrawString(String.Format("V2"), new Font("宋体", 12 * fdbs, FontStyle.Bold),
                        Brushes.Black, l, fdbs * 707);
                }
                else
                {
                    g.DrawLine(pen, pointArr[j - 1], pointArr[j]);
                }
            }
            string[] am9 = r.xdccpd[n * 12 + 8].HolterData.Split(';');
            for (int j = 0; j < 800; j++)
            {
                pointArr[j] = new Point(j * fdbs + l, fdbs * 776 - fdbs * int.Parse(am9[j]) / 2);
                if (j == 0)
                {
                    g.DrawString(String.Format("V3"), new Font("宋体", 12 * fdbs, FontStyle.Bold),
                        Brushes.Black, l, fdbs * (788));
                }
                else
                {
                    g.DrawLine(pen, pointArr[j - 1], pointArr[j]);
                }
            }
            string[] am10 = r.xdccpd[n * 12 + 9].HolterData.Split(';');
            for (int j = 0; j < 800; j++)
            {
                pointArr[j] = new Point(j * fdbs + l, fdbs * 866 - fdbs * int.Parse(am10[j]) / 2);
                if (j == 0)
                {
                    g.DrawString(String.Format("V4"), new Font("宋体", 12 * fdbs, FontStyle.Bold),
                        Brushes.Black, l, fdbs * 869);
                }
                else
                {
                    g.DrawLine(pen, pointArr[j - 1], pointArr[j]);
                }
            }
            string[] am11 = r.xdccpd[n * 12 + 10].HolterData.Split(';');
            for (int j = 0; j < 800; j++)
            {
                pointArr[j] = new Point(j * fdbs + l,
                    fdbs * 946 - fdbs * int.Parse(am11[j]) / 2);
                if (j == 0)
                {
                    g.DrawString(String.Format("V5"),
                        new Font("宋体", 12 * fdbs, FontStyle.Bold),
                        Brushes.Black, l, fdbs * 950);
                }
                else
                {
                    g.DrawLine(pen, pointArr[j - 1], pointArr[j]);
                }
            }
            // V6 is the last entry the page reads. Anything after index n*12+11 belongs to later
            // pages.
            string[] am12 = r.xdccpd[n * 12 + 11].HolterData.Split(';');
            for (int j = 0; j < 800; j++)
            {
                pointArr[j] = new Point(j * fdbs + l, fdbs * 1026 - fdbs * int.Parse(am12[j]) / 2);
                if (j == 0)
                {
                    g.DrawString(String.Format("V6"), new Font("宋体", 12 * fdbs, FontStyle.Bold),
                        Brushes.Black, l, fdbs * 1031);
                }
                else
                {
                    g.DrawLine(pen, pointArr[j - 1], pointArr[j]);
                }
            }
#endregion
            Pen mypen = new Pen(Color.Black, 1.0f);//画钢笔
            mypen.DashStyle = DashStyle.Dot; //Pen的样式为点线
            // The header here starts at x 300*fdbs, further right than on the English page.
            g.DrawString(String.Format("{0}", Header), new Font("宋体", fdbs * 15), Brushes.Black, fdbs * 300, fdbs * 30);

            g.DrawString(String.Format("多导联同步长程HOLTER动态心电ST-T参考图"), new Font("宋体", fdbs * 15), Brushes.Black, fdbs * 205, fdbs * 60);
            // The name line is one fdbs lower than the date beside it.
            g.DrawString(String.Format("姓名：{0}", p.Name), new Font("宋体", fdbs * 12), Brushes.Black, l, fdbs * 100 + fdbs);
            // The time is computed like the English event date, from Bxqd of the page's first
            // entry divided by 100 as seconds. The explicit pattern prints a 24-hour time with
            // Chinese unit characters after each field.
            g.DrawString(
                "发生时间：" + Convert.ToDateTime(p.StartTime).AddSeconds(Convert.ToDouble(r.xdccpd[n * 12].Bxqd / 100)).ToString("yyyy年MM月dd日HH时mm分ss秒"),
                new Font("宋体", fdbs * 11), Brushes.Black, s + fdbs * 200, fdbs * 100);

            g.DrawString(String.Format("1mv=10mm(1:1)"), new Font("宋体", fdbs * 10), Brushes.Black, l, fdbs * 120);
            // The page label wraps n+1 in Chinese page wording at the same footer position as the
            // English page.
            g.DrawString(String.Format("第{0}页", (n + 1)), new Font("宋体", fdbs * 12), Brushes.Black, l + fdbs * 750, fdbs * 1055 + h);

            // The bottom-left caption names the chart type, as "Events Chart" does on the English
            // page.
            g.DrawString(String.Format("{0}", "ST-T参考图"), new Font("宋体", fdbs * 10), Brushes.Black, s, fdbs * 1055 + h);
            // The grid is built exactly as on the English page: 41 vertical and 50 horizontal
            // dotted lines, then the 4*fdbs dot field.
            for (int i = 0; i < 800 * fdbs + 1; i += 20 * fdbs)
            {
                g.DrawLine(mypen, new Point(i + l, gridTop), new Point(i + l, gridTop + fdbs * 980));
            }
            for (int j = 0; j < 980 * fdbs + 1; j += 20 * fdbs)
                g.DrawLine(mypen, new Point(l, j + gridTop), new Point(fdbs * 800 + l, j + gridTop));
            // The dots use a mid grey of 103 in each channel, lighter than the black traces.
            SolidBrush br = new SolidBrush(Color.FromArgb(103, 103, 103));
            for (int j = 0; j < 980 * fdbs; j += 4 * fdbs)
            {
                for (int j1 = 0; j1 < 804 * fdbs; j1 += 4 * fdbs)
                {
                    g.FillEllipse(br, j1 + l, j + gridTop, fdbs, fdbs);
                }
            }
            g.DrawImage(image, 0, 0, 0, 0);
            // The finished page is returned to the caller, who is responsible for the bitmap.
            return image;
        }
    }
}
