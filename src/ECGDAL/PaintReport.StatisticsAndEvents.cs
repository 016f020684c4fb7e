/*
 * Draws pages of a multi-lead Holter ECG report onto a caller's Graphics at fixed pixel positions.
 * PaintxXlsctjb lays out one page: a 26-row statistics grid read from r.xlsc, with column totals
 * and per-thousand rates against r.dtxd.Xbgs, followed by a list of the events in r.xdpd.
 * PaintXdpd draws one waveform page for each entry of the same r.xdpd list, using twelve leads
 * parsed from its HolterData text. It stacks these pages 1130 units apart and multiplies every
 * coordinate by fdbs. Both methods stroke lines with the class's pen member and turn an event's
 * bxqd into a time as p.StartTime plus bxqd / 100 seconds, so row k of the event list and waveform
 * page k describe the same event.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using braderex.Model.ECG;
using System.Windows.Forms;
namespace braderex.ECGDAL
{
    /// <summary>
    /// 绘制心电统计表
    /// </summary>
    public partial class PaintReport
    {
        /// <summary>
        /// 绘制心电统计表
        /// </summary>
        /// <param name="r"></param>
        /// <param name="p"></param>
        /// <param name="g"></param>
        public void PaintxXlsctjb(ReportModel r, EcgPatientModel p,string Header, Graphics g)
        {
            /*  左边间距  */
            int w = 20;
            /*  上边间距  */
            int h = 50;
            // left_h moves the table title, column headers, row lines and data down by 20 units.
            // The top rule drawn below uses only h, so it sits at y 128, above the title at y 150.
            int left_h = 20;
            
            // The page heading uses absolute coordinates: Header at (300, 30) and the fixed report
            // title at (205, 60). The patient name and the start date share the row at y 110,
            // which is 60 + h.
            g.DrawString(string.Format("{0}", Header), new Font("宋体", 15), Brushes.Black, 300, 30);
            g.DrawString(string.Format("多导联同步长程HOLTER动态心电图报告"), new Font("宋体", 15), Brushes.Black, 205, 60);
            g.DrawString("姓名：" + p.Name, new Font("宋体", 11), Brushes.Black, w, 60 + h);
            // The date is printed with a literal Chinese year-month-day pattern. Its x of 600 is
            // absolute and does not follow w.
            g.DrawString("检查日期：" + p.StartTime.ToString("yyyy年MM月dd日"), new Font("宋体", 11), Brushes.Black, 600, 110);

            //文本输出
            //***********************Begin　统计表****************************//
            g.DrawString(string.Format("心率失常统计表"), new Font("宋体", 10), Brushes.Black, w + 300, 80 + h + left_h);
            // The column headers sit at y 168 and start near the left edge of each 55-wide column.
            // The first four headers label the Sjd, Min, Avg and Max columns of the data loop.
            g.DrawString(string.Format("时间"), new Font("宋体", 10), Brushes.Black, w + 10, 98 + h + left_h);
            g.DrawString(string.Format("最小"), new Font("宋体", 10), Brushes.Black, w + 65, 98 + h + left_h);
            g.DrawString(string.Format("平均"), new Font("宋体", 10), Brushes.Black, w + 120, 98 + h + left_h);
            g.DrawString(string.Format("最大"), new Font("宋体", 10), Brushes.Black, w + 175, 98 + h + left_h);

            // From here the nine event headers line up, left to right, with the fields Ssz, Sszcd,
            // Ssel, Sssl, Sz, Szcd, Sel, Ssl and Cjx written in the data loop. A header moved
            // without its data column leaves that column mislabelled.
            g.DrawString(string.Format("室上早"), new Font("宋体", 10), Brushes.Black, w + 225, 98 + h + left_h);
            g.DrawString(string.Format("室上对"), new Font("宋体", 10), Brushes.Black, w + 280, 98 + h + left_h);
            g.DrawString(string.Format("室上二联"), new Font("宋体", 10), Brushes.Black, w + 330, 98 + h + left_h);
            g.DrawString(string.Format("室上三联"), new Font("宋体", 10), Brushes.Black, w + 385, 98 + h + left_h);

            g.DrawString(string.Format("室早"), new Font("宋体", 10), Brushes.Black, w + 445, 98 + h + left_h);
            g.DrawString(string.Format("室对"), new Font("宋体", 10), Brushes.Black, w + 500, 98 + h + left_h);
            g.DrawString(string.Format("室二联"), new Font("宋体", 10), Brushes.Black, w + 555, 98 + h + left_h);
            g.DrawString(string.Format("室三联"), new Font("宋体", 10), Brushes.Black, w + 610, 98 + h + left_h);

            g.DrawString(string.Format("长间歇"), new Font("宋体", 10), Brushes.Black, w + 670, 98 + h + left_h);

            /*  画一个表格  */
            //上横线
            g.DrawLine(pen, new Point(w, 50 + 28 + h), new Point(800, 50 + 28 + h));

            // These 30 lines, 17 apart, run from y 165 to y 658 and bound 29 bands: one header
            // band, the 26 data rows and the two total rows. If the data loop's row count changes,
            // this bound has to change with it.
            for (int i = 1; i < 31; i++)
            {
                g.DrawLine(pen, new Point(w, 50 + 28 + h + i * 17 + left_h), new Point(800, 50 + 28 + h + i * 17 + left_h));
            }
            for (int i = 0; i < 13; i++)
            {
                // Thirteen vertical lines at x 20, 75, …, 680 run from y 165 to y 659 and form
                // twelve 55-wide columns. The thirteenth column, for Cjx, spans from x 680 to the
                // border drawn next at x 800.
                g.DrawLine(pen, new Point(w + i * 55, 95 + h + left_h), new Point(w + i * 55, 589 + h + left_h));
            }


            // The right border is at x 800 (w + 780). Its span, from 78 + 50 + 17 + 20 = 165 down
            // to 659, matches the loop's vertical lines.
            g.DrawLine(pen, new Point(w + 780, 78 + h + 17 + left_h), new Point(w + 780, 78 + h + 440 + 52 + 19 + left_h));

            /* 输出数据 */
            for (int i = 0; i < 26; i++)
            {
                // Row i is printed at y 183 + 17 * i, two units below the top of its band, with
                // each value 10 units inside its column. r.xlsc must hold at least 26 entries, or
                // indexing it throws partway through drawing the page.
                g.DrawString(string.Format("{0}", r.xlsc[i].Sjd.ToString()), new Font("宋体", 11), Brushes.Black, w + 10, 113 + h + i * 17 + left_h);
                g.DrawString(string.Format("{0}", r.xlsc[i].Min.ToString()), new Font("宋体", 11), Brushes.Black, w + 10 + 55, 113 + h + i * 17 + left_h);
                g.DrawString(string.Format("{0}", r.xlsc[i].Avg.ToString()), new Font("宋体", 11), Brushes.Black, w + 10 + 55 * 2, 113 + h + i * 17 + left_h);
                g.DrawString(string.Format("{0}", r.xlsc[i].Max.ToString()), new Font("宋体", 11), Brushes.Black, w + 10 + 55 * 3, 113 + h + i * 17 + left_h);
                g.DrawString(string.Format("{0}", r.xlsc[i].Ssz.ToString()), new Font("宋体", 11), Brushes.Black, w + 10 + 55 * 4, 113 + h + i * 17 + left_h);
                g.DrawString(string.Format("{0}", r.xlsc[i].Sszcd.ToString()), new Font("宋体", 11), Brushes.Black, w + 10 + 55 * 5, 113 + h + i * 17 + left_h);
                g.DrawString(string.Format("{0}", r.xlsc[i].Ssel.ToString()), new Font("宋体", 11), Brushes.Black, w + 10 + 55 * 6, 113 + h + i * 17 + left_h);
                g.DrawString(string.Format("{0}", r.xlsc[i].Sssl.ToString()), new Font("宋体", 11), Brushes.Black, w + 10 + 55 * 7, 113 + h + i * 17 + left_h);
                g.DrawString(string.Format("{0}", r.xlsc[i].Sz.ToString()), new Font("宋体", 11), Brushes.Black, w + 10 + 55 * 8, 113 + h + i * 17 + left_h);
                g.DrawString(string.Format("{0}", r.xlsc[i].Szcd.ToString()), new Font("宋体", 11), Brushes.Black, w + 10 + 55 * 9, 113 + h + i * 17 + left_h);
                g.DrawString(string.Format("{0}", r.xlsc[i].Sel.ToString()), new Font("宋体", 11), Brushes.Black, w + 10 + 55 * 10, 113 + h + i * 17 + left_h);
                g.DrawString(string.Format("{0}", r.xlsc[i].Ssl.ToString()), new Font("宋体", 11), Brushes.Black, w + 10 + 55 * 11, 113 + h + i * 17 + left_h);
                g.DrawString(string.Format("{0}", r.xlsc[i].Cjx.ToString()), new Font("宋体", 11), Brushes.Black, w + 10 + 55 * 12, 113 + h + i * 17 + left_h);

            }

            /* 输出底部统计数据 */
            g.DrawString(string.Format("{0}", "千分比"), new Font("宋体", 11), Brushes.Black, w + 7, 114 + h + 26 * 17 + left_h);
            // The two total rows follow the data. The per-thousand label sits at y 626 and x 27,
            // slightly off the rest of its row at y 625 and x 30. The Tot24 row sits at y 642.
            g.DrawString(string.Format("{0}", "Tot24"), new Font("宋体", 11), Brushes.Black, w + 10, 113 + h + 26 * 17 + 17 * 1 + left_h);

            // In the min, average and max columns, the per-thousand row shows a literal 0. The
            // Tot24 row shows the report-wide values Zdxl, Pjxl and Zgxl from r.dtxd, not a sum of
            // the rows.
            g.DrawString(string.Format("{0}", 0), new Font("宋体", 11), Brushes.Black, w + 10 + 55, 113 + h + 26 * 17 + left_h);
            g.DrawString(string.Format("{0}", r.dtxd.Zdxl), new Font("宋体", 11), Brushes.Black, w + 10 + 55, 113 + h + 26 * 17 + 17 * 1 + left_h);

            g.DrawString(string.Format("{0}", 0), new Font("宋体", 11), Brushes.Black, w + 10 + 55 * 2, 113 + h + 26 * 17 + left_h);
            g.DrawString(string.Format("{0}", r.dtxd.Pjxl), new Font("宋体", 11), Brushes.Black, w + 10 + 55 * 2, 113 + h + 26 * 17 + 17 * 1 + left_h);

            g.DrawString(string.Format("{0}", 0), new Font("宋体", 11), Brushes.Black, w + 10 + 55 * 3, 113 + h + 26 * 17 + left_h);
            g.DrawString(string.Format("{0}", r.dtxd.Zgxl), new Font("宋体", 11), Brushes.Black, w + 10 + 55 * 3, 113 + h + 26 * 17 + 17 * 1 + left_h);

            int ssz = 0;
            // Each column total sums the 26 rows. The per-thousand row shows that total per
            // thousand beats (Xbgs), so 245 in 98000 beats prints as 2.5. Convert.ToInt32 throws
            // on a value it cannot convert.
            for (int i = 0; i < 26; i++)
            {
                ssz += Convert.ToInt32(r.xlsc[i].Ssz);
            }
            // Because the division is in double arithmetic, an Xbgs of zero does not throw. It
            // gives infinity, or NaN when the column sum is also zero, and that value is printed
            // in the cell. The rate goes in the row at y 625 and the raw total directly below it
            // at y 642.
            g.DrawString(string.Format("{0}", Math.Round(Convert.ToDouble(ssz) * 1000 / Convert.ToDouble(r.dtxd.Xbgs), 2)), new Font("宋体", 11), Brushes.Black, w + 10 + 55 * 4, 113 + h + 26 * 17 + left_h);
            g.DrawString(string.Format("{0}", ssz), new Font("宋体", 11), Brushes.Black, w + 10 + 55 * 4, 113 + h + 26 * 17 + 17 * 1 + left_h);

            // The same accumulator is reset before every column. Without the reset, the next
            // column's total would include the previous column's count.
            ssz = 0;
            for (int i = 0; i < 26; i++)
            {
                ssz += Convert.ToInt32(r.xlsc[i].Sszcd);
            }
            g.DrawString(string.Format("{0}", Math.Round(Convert.ToDouble(ssz) * 1000 / Convert.ToDouble(r.dtxd.Xbgs), 2)), new Font("宋体", 11), Brushes.Black, w + 10 + 55 * 5, 113 + h + 26 * 17 + left_h);
            g.DrawString(string.Format("{0}", ssz), new Font("宋体", 11), Brushes.Black, w + 10 + 55 * 5, 113 + h + 26 * 17 + 17 * 1 + left_h);

            ssz = 0;
            for (int i = 0; i < 26; i++)
            {
                ssz += Convert.ToInt32(r.xlsc[i].Ssel);
            }
            g.DrawString(string.Format("{0}", Math.Round(Convert.ToDouble(ssz) * 1000 / Convert.ToDouble(r.dtxd.Xbgs), 2)), new Font("宋体", 11), Brushes.Black, w + 10 + 55 * 6, 113 + h + 26 * 17 + left_h);
            g.DrawString(string.Format("{0}", ssz), new Font("宋体", 11), Brushes.Black, w + 10 + 55 * 6, 113 + h + 26 * 17 + 17 * 1 + left_h);

            ssz = 0;
            for (int i = 0; i < 26; i++)
            {
                ssz += Convert.ToInt32(r.xlsc[i].Sssl);
            }
            g.DrawString(string.Format("{0}", Math.Round(Convert.ToDouble(ssz) * 1000 / Convert.ToDouble(r.dtxd.Xbgs), 2)), new Font("宋体", 11), Brushes.Black, w + 10 + 55 * 7, 113 + h + 26 * 17 + left_h);
            g.DrawString(string.Format("{0}", ssz), new Font("宋体", 11), Brushes.Black, w + 10 + 55 * 7, 113 + h + 26 * 17 + 17 * 1 + left_h);

            ssz = 0;
            for (int i = 0; i < 26; i++)
            {
                ssz += Convert.ToInt32(r.xlsc[i].Sz);
            }
            g.DrawString(string.Format("{0}", Math.Round(Convert.ToDouble(ssz) * 1000 / Convert.ToDouble(r.dtxd.Xbgs), 2)), new Font("宋体", 11), Brushes.Black, w + 10 + 55 * 8, 113 + h + 26 * 17 + left_h);
            g.DrawString(string.Format("{0}", ssz), new Font("宋体", 11), Brushes.Black, w + 10 + 55 * 8, 113 + h + 26 * 17 + 17 * 1 + left_h);

            ssz = 0;
            for (int i = 0; i < 26; i++)
            {
                ssz += Convert.ToInt32(r.xlsc[i].Szcd);
            }
            g.DrawString(string.Format("{0}", Math.Round(Convert.ToDouble(ssz) * 1000 / Convert.ToDouble(r.dtxd.Xbgs), 2)), new Font("宋体", 11), Brushes.Black, w + 10 + 55 * 9, 113 + h + 26 * 17 + left_h);
            g.DrawString(string.Format("{0}", ssz), new Font("宋体", 11), Brushes.Black, w + 10 + 55 * 9, 113 + h + 26 * 17 + 17 * 1 + left_h);

            ssz = 0;
            for (int i = 0; i < 26; i++)
            {
                ssz += Convert.ToInt32(r.xlsc[i].Sel);
            }
            g.DrawString(string.Format("{0}", Math.Round(Convert.ToDouble(ssz) * 1000 / Convert.ToDouble(r.dtxd.Xbgs), 2)), new Font("宋体", 11), Brushes.Black, w + 10 + 55 * 10, 113 + h + 26 * 17 + left_h);
            g.DrawString(string.Format("{0}", ssz), new Font("宋体", 11), Brushes.Black, w + 10 + 55 * 10, 113 + h + 26 * 17 + 17 * 1 + left_h);

            ssz = 0;
            for (int i = 0; i < 26; i++)
            {
                ssz += Convert.ToInt32(r.xlsc[i].Ssl);
            }
            g.DrawString(string.Format("{0}", Math.Round(Convert.ToDouble(ssz) * 1000 / Convert.ToDouble(r.dtxd.Xbgs), 2)), new Font("宋体", 11), Brushes.Black, w + 10 + 55 * 11, 113 + h + 26 * 17 + left_h);
            g.DrawString(string.Format("{0}", ssz), new Font("宋体", 11), Brushes.Black, w + 10 + 55 * 11, 113 + h + 26 * 17 + 17 * 1 + left_h);

            ssz = 0;
            for (int i = 0; i < 26; i++)
            {
                ssz += Convert.ToInt32(r.xlsc[i].Cjx);
            }
            // Cjx, the last column, uses the same rate-and-total layout at x 690, inside the wider
            // final column.
            g.DrawString(string.Format("{0}", Math.Round(Convert.ToDouble(ssz) * 1000 / Convert.ToDouble(r.dtxd.Xbgs), 2)), new Font("宋体", 11), Brushes.Black, w + 10 + 55 * 12, 113 + h + 26 * 17 + left_h);
            g.DrawString(string.Format("{0}", ssz), new Font("宋体", 11), Brushes.Black, w + 10 + 55 * 12, 113 + h + 26 * 17 + 17 * 1 + left_h);



            // The event list's title is at y 690 and its table top at y 710. Both offsets use h,
            // and the title also adds left_h.
            g.DrawString(string.Format("心电事件记录表"), new Font("宋体", 10), Brushes.Black, w + 300, h + 605 + 15 + left_h);

            // Count + 2 horizontal lines bound Count + 1 bands: the header band plus one band per
            // event. With no events only two lines are drawn, giving a header-only table 17 units
            // tall. The rows stay above the bottom rule at y 1097 while Count is at most 21; at 22
            // events the last line reaches y 1101.
            for (int i = 0; i < r.xdpd.Count + 2; i++)
            {
                g.DrawLine(pen, new Point(w, 660 + h + i * 17), new Point(800, 660 + h + i * 17));
            }
            // Three vertical lines at x 20, 320 and 800 span 17 * (Count + 1) units, the same
            // height as the horizontal lines. They split the table into a time column from x 20 to
            // 320 and an event column from x 320 to 800.
            g.DrawLine(pen, new Point(w, 660 + h), new Point(w, 660 + h + 17 * (r.xdpd.Count + 1)));
            g.DrawLine(pen, new Point(w + 300, 660 + h), new Point(w + 300, 660 + h + 17 * (r.xdpd.Count + 1)));
            g.DrawLine(pen, new Point(w + 780, 660 + h), new Point(w + 780, 660 + h + 17 * (r.xdpd.Count + 1)));

            // The header text sits 2 units below the table top, at y 712. The second header is
            // placed at x 530, while the event names below it start at x 335.
            g.DrawString(string.Format("{0}", "发生时间"), new Font("宋体", 11), Brushes.Black, w + 10, h + 660 + 2);
            g.DrawString(string.Format("{0}", "记录事件"), new Font("宋体", 11), Brushes.Black, w + 500 + 10, h + 660 + 2);

            for (int i = 0; i < r.xdpd.Count; i++)
            {
                g.DrawString((p.StartTime.AddSeconds(Convert.ToDouble(r.xdpd[i].bxqd / 100))).ToString("yyyy年MM月dd日HH时mm分ss秒"), new Font("宋体", 11), Brushes.Black, w + 10, h + 660 + 2 + 17 + i * 17);
                g.DrawString(string.Format("{0}", r.xdpd[i].zdmc), new Font("宋体", 11), Brushes.Black, w + 300 + 5 + 10, h + 660 + 2 + 17 + i * 17);
            }

            // The bottom rule is at y 1097 (50 + 28 + 50 + 969), and the page caption is printed
            // below it at y 1105.
            g.DrawLine(pen, new Point(w, 50 + 28 + h + 969), new Point(800, 50 + 28 + h + 969));

            g.DrawString(string.Format("心率失常统计表、心电事件记录表"), new Font("宋体", 10), Brushes.Black, w + 0, 1055 + h);

        }

        /// <summary>
        /// 绘制心电事件片段图
        /// </summary>
        /// <param name="r">检索数据库检索到的信息</param>
        /// <param name="p">检索数据库检索到的信息</param>
        /// <param name="g">关联的绘图类</param>
        /// <param name="fdbs">放大倍数</param>
        
        public void PaintXdpd(ReportModel r, EcgPatientModel p,string  Header, Graphics g, int fdbs)
        {
            
            // Every layout value is multiplied by fdbs so the page can be drawn at a larger
            // magnification. With fdbs 2, w and left_h become 40, h becomes 100 and xpos becomes
            // 240. fdbs must be positive, because the grid loops below advance by multiples of it.
            int w = 20 * fdbs;
            int h = 50 * fdbs;
            int left_h = 20 * fdbs;
            // xpos is the top of the dotted grid, 120 * fdbs below the top of each event's page.
            int xpos = 120 * fdbs;
            /* 提取心电数据 */

            /* 输出 */
            for (int i = 0; i < r.xdpd.Count; i++)
            {

                // HolterData holds lead groups separated by '@'. Each "@@" pair is first collapsed
                // to a single '@'. Groups 0 to 11 are read, one per lead, and each must hold at
                // least 800 ';'-separated integers, or the indexing or Int32.Parse below throws.
                string[] tmp = r.xdpd[i].HolterData.Replace("@@", "@").Split('@');
                /* 提取第一组数据*/
                string[] str = tmp[0].Split(';');
                // One buffer serves all twelve leads: each loop overwrites entries 0 to 799.
                // Drawing starts at j = 1, so points[j - 1] has always been set by the current
                // lead's loop before it is read.
                Point[] points = new Point[9600];

                for (int j = 0; j < 800; j++)
                {
                    points[j] = new Point(j * fdbs + left_h, 126 * fdbs - Int32.Parse(str[j]) / 2 * fdbs + i * 1130 * fdbs);
                    // Index 0 only places the lead label, since a line segment needs a previous
                    // point. The label sits at x left_h and 14 * fdbs below this lead's baseline.
                    if (j == 0)
                    {
                        g.DrawString(string.Format("I"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, left_h, fdbs * 140 + i * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, points[j - 1], points[j]);
                    }
                }

                // Leads II and III follow at baselines 206 and 286 times fdbs, 80 units apart. The
                // later leads sit at 396, 476, 556, 606, 686, 776, 866, 946 and 1026, so the gaps
                // between baselines range from 50 to 110 units.
                string[] str1 = tmp[1].Split(';');
                for (int j = 0; j < 800; j++)
                {
                    // For example, at fdbs 1 on the first page, a lead II sample of 40 gives y =
                    // 206 - 20 = 186. On the second page (i = 1) the same point lands at y 1316.
                    points[j] = new Point(fdbs * j + left_h, 206 * fdbs + i * 1130 * fdbs - fdbs * Int32.Parse(str1[j]) / 2);
                    if (j == 0)
                    {
                        g.DrawString(string.Format("II"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, left_h, fdbs * 221 + i * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, points[j - 1], points[j]);
                    }
                }

                string[] str2 = tmp[2].Split(';');
                for (int j = 0; j < 800; j++)
                {
                    points[j] = new Point(fdbs * j + left_h, fdbs * 286 + i * 1130 * fdbs - fdbs * Int32.Parse(str2[j]) / 2);
                    if (j == 0)
                    {
                        g.DrawString(string.Format("III"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, left_h, fdbs * 302 + i * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, points[j - 1], points[j]);
                    }
                }

                // The labels run I, II, III, AVF, AVL, AVR and V1 to V6, paired in that order with
                // groups 0 to 11. The order of the groups in HolterData therefore decides which
                // label each trace gets.
                string[] str3 = tmp[3].Split(';');
                for (int j = 0; j < 800; j++)
                {
                    points[j] = new Point(fdbs * j + left_h, fdbs * 396 + i * 1130 * fdbs - fdbs * Int32.Parse(str3[j]) / 2);
                    if (j == 0)
                    {
                        g.DrawString(string.Format("AVF"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, left_h, fdbs * 383 + i * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, points[j - 1], points[j]);
                    }
                }

                string[] str4 = tmp[4].Split(';');
                for (int j = 0; j < 800; j++)
                {
                    points[j] = new Point(fdbs * j + left_h, fdbs * 476 + i * 1130 * fdbs - fdbs * Int32.Parse(str4[j]) / 2);
                    if (j == 0)
                    {
                        g.DrawString(string.Format("AVL"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, left_h, fdbs * 464 + i * 1130 * fdbs);

                    }
                    else
                    {
                        g.DrawLine(pen, points[j - 1], points[j]);
                    }
                }

                string[] str5 = tmp[5].Split(';');
                for (int j = 0; j < 800; j++)
                {
                    points[j] = new Point(fdbs * j + left_h, fdbs * 556 + i * 1130 * fdbs - fdbs * Int32.Parse(str5[j]) / 2);
                    if (j == 0)
                    {
                        g.DrawString(string.Format("AVR"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, left_h, fdbs * 545 + i * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, points[j - 1], points[j]);
                    }
                }

                string[] str6 = tmp[6].Split(';');
                for (int j = 0; j < 800; j++)
                {
                    points[j] = new Point(fdbs * j + left_h, fdbs * 606 + i * 1130 * fdbs - fdbs * Int32.Parse(str6[j]) / 2);
                    if (j == 0)
                    {
                        g.DrawString(string.Format("V1"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, left_h, fdbs * 626 + i * 1130 * fdbs);

                    }
                    else
                    {
                        g.DrawLine(pen, points[j - 1], points[j]);
                    }
                }

                string[] str7 = tmp[7].Split(';');

                for (int j = 0; j < 800; j++)
                {
                    points[j] = new Point(fdbs * j + left_h, fdbs * 686 + i * 1130 * fdbs - fdbs * Int32.Parse(str7[j]) / 2);

                    if (j == 0)
                    {
                        g.DrawString(string.Format("V2"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, left_h, fdbs * 707 + i * 1130 * fdbs);

                    }
                    else
                    {
                        g.DrawLine(pen, points[j - 1], points[j]);
                    }
                }

                string[] str8 = tmp[8].Split(';');

                for (int j = 0; j < 800; j++)
                {
                    points[j] = new Point(fdbs * j + left_h, fdbs * 776 + i * 1130 * fdbs - fdbs * Int32.Parse(str8[j]) / 2);

                    if (j == 0)
                    {
                        g.DrawString(string.Format("V3"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, left_h, fdbs * 788 + i * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, points[j - 1], points[j]);
                    }
                }

                string[] str9 = tmp[9].Split(';');

                for (int j = 0; j < 800; j++)
                {
                    points[j] = new Point(fdbs * j + left_h, fdbs * 866 + i * 1130 * fdbs - fdbs * Int32.Parse(str9[j]) / 2);
                    if (j == 0)
                    {
                        g.DrawString(string.Format("V4"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, left_h, fdbs * 869 + i * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, points[j - 1], points[j]);
                    }
                }

                string[] str10 = tmp[10].Split(';');

                for (int j = 0; j < 800; j++)
                {
                    points[j] = new Point(fdbs * j + left_h, fdbs * 946 + i * 1130 * fdbs - fdbs * Int32.Parse(str10[j]) / 2);
                    if (j == 0)
                    {
                        g.DrawString(string.Format("V5"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, left_h, fdbs * 950 + i * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, points[j - 1], points[j]);
                    }
                }

                string[] str11 = tmp[11].Split(';');

                for (int j = 0; j < 800; j++)
                {
                    points[j] = new Point(fdbs * j + left_h, fdbs * 1026 + i * 1130 * fdbs - fdbs * Int32.Parse(str11[j]) / 2);

                    if (j == 0)
                    {
                        g.DrawString(string.Format("V6"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, left_h, fdbs * 1031 + i * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, points[j - 1], points[j]);
                    }
                }

               
                //***********************End　绘图****************************//

                Pen penDas = new Pen(System.Drawing.Color.Black, 1);
                // The grid lines below use this dotted pen, which stays 1 unit wide at every fdbs.
                // The traces use the class's pen member instead.
                penDas.DashStyle = DashStyle.Dot;
               //输出信息


                g.DrawString(Header, new Font("宋体", 15 * fdbs), Brushes.Black, 300 * fdbs, 30 * fdbs + 1130 * i * fdbs);
                // The page text uses the same 1130 * fdbs offset as the traces, so event i's
                // heading, description, name and time stay on its own page. Since w is already
                // scaled, w + 500 * fdbs places the description at x 520 * fdbs.
                g.DrawString(string.Format("事件描述：{0}", r.xdpd[i].zdmc), new Font("宋体", 11 * fdbs), Brushes.Black, w + 500 * fdbs, fdbs * 100 + 1130 * i * fdbs);
                g.DrawString(string.Format("多导联同步长程HOLTER心电事件片段图"), new Font("宋体", 15 * fdbs), Brushes.Black, 205 * fdbs, 60 * fdbs + 1130 * i * fdbs);
                g.DrawString("姓名：" + p.Name, new Font("宋体", 12 * fdbs), Brushes.Black, left_h, 100 * fdbs + 1130 * i * fdbs);
                // This uses the same time formula as the event list on the statistics page.
                g.DrawString("发生时间：" + (p.StartTime.AddSeconds(Convert.ToDouble(r.xdpd[i].bxqd / 100))).ToString("yyyy年MM月dd日HH时mm分ss秒"), new Font("宋体", 11 * fdbs), Brushes.Black, w + 200 * fdbs, fdbs * 100 + 1130 * i * fdbs);

                g.DrawString("1mv=10mm(1:1)", new Font("宋体", 10 * fdbs), Brushes.Black, left_h , fdbs * 120 + 1130 * i * fdbs);
                // Page numbers count events from 1. The footer's y, fdbs * 1055 + h, works out to
                // 1105 * fdbs, which matches the statistics page's caption when fdbs is 1.
                g.DrawString(string.Format("第{0}页", i + 1), new Font("宋体", 12 * fdbs), Brushes.Black, left_h +  750 * fdbs, fdbs * 1055 + h + 1130 * i * fdbs);
                g.DrawString(string.Format("{0}", "心电事件片段图"), new Font("宋体", 10 * fdbs), Brushes.Black, w, fdbs * 1055 + h + 1130 * i * fdbs);

                //画一个表格
                for (int j = 0; j < 800 * fdbs + 1; j += 20 * fdbs)//垂直线
                {
                    // The vertical dotted lines are 20 * fdbs apart, from x left_h to left_h + 800
                    // * fdbs inclusive, 41 lines in all. Each runs 980 * fdbs down from xpos. The
                    // + 1 in the loop bound is what includes the last line.
                    g.DrawLine(penDas, new Point(left_h + j,  xpos + 1130*i * fdbs), new Point(left_h + j, xpos+ fdbs * 980 + 1130 * i * fdbs));
                }
                // The horizontal dotted lines are also 20 * fdbs apart, 50 in all, from xpos down
                // to xpos + 980 * fdbs. Each is 800 * fdbs wide, so it reaches the last vertical
                // line.
                for (int j = 0; j < 980*fdbs+1; j += 20 * fdbs)
                {
                    g.DrawLine(penDas, new Point(left_h, j + xpos + 1130 * i * fdbs), new Point(fdbs * 800 + left_h, j + xpos+ 1130 * i * fdbs));
                }

                // The grey dots are filled after the traces and the grid, so they are painted over
                // both.
                SolidBrush mySolidBrush = new SolidBrush(System.Drawing.Color.FromArgb(103, 103, 103));
                // This fills a 245 by 201 lattice of dots spaced 4 * fdbs apart, giving 49245
                // fills per page. The rows stop below 980 * fdbs, and the columns reach 800 * fdbs
                // because k only has to stay under 804 * fdbs.
                for (int j = 0; j < 980 * fdbs; j += 4 * fdbs)
                {
                    for (int k = 0; k < 804 * fdbs; k += 4 * fdbs)
                    {
                        // Each dot is fdbs wide and 2 * fdbs tall, and its top-left corner sits at
                        // the lattice point, offset by left_h and by the page's 1130 * fdbs shift.
                        g.FillEllipse(mySolidBrush, k + left_h, j + xpos + 1130 * i * fdbs, fdbs, 2 * fdbs);
                    }
                }
            }
        }
    }
}
