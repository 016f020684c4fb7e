/*
 * Renders one fixed-size page of a Holter ECG report as a bitmap: a title, the patient's name and
 * recording date, an hourly arrhythmia statistics grid built from r.xlsc with a per-mille row and
 * a 24-hour total row, an event table built from r.xdpd, and a footer caption. Every element sits
 * at an absolute pixel position. Most positions are a fixed number plus the offsets X, Y1 and Y,
 * so shifting a block means editing those sums. The grid lines use the class's shared pen field,
 * and the caller's Graphics only supplies the resolution for the new bitmap.
 */
using System;
using System.Drawing;
using System.Linq;
using braderex.Model.ECG;

namespace braderex.ECGDAL
{
   public partial class PaintReport
    {
       /// <summary>
       /// Requires r.xlsc to hold at least 26 entries, and r.dtxd, r.xdpd and p to be non-null,
       /// because each is read without checks. Header is drawn as the first title line, starting at
       /// x 900.
       /// </summary>
       public Image XlscImg(ReportModel r, EcgPatientModel p, string Header, Graphics g)
       {

            // The Bitmap(width, height, Graphics) constructor takes its resolution from g.
            // Reassigning g on the next line sends all later drawing to the bitmap, so nothing is
            // ever drawn on the caller's Graphics.
            Image image = new Bitmap(2460, 3420, g);
            g = Graphics.FromImage(image);
            // X is the left margin. The tables are 2340 wide, so their right edge at 2400 leaves
            // the same 60-pixel margin on the 2460-wide page. The statistics table is shifted by
            // both Y1 and Y, but the event table is shifted by Y1 only.
            int X = 60;
            int Y1 = 150;
            int Y = 60;

            g.DrawString(String.Format("{0}", Header), new Font("宋体", 45), Brushes.Black, 900, 90);
            g.DrawString(String.Format("多导联同步长程HOLTER动态心电图报告"), new Font("宋体", 45), Brushes.Black, 615, 90 + 90);

            g.DrawString(String.Format("姓名：{0}", p.Name), new Font("宋体", 33), Brushes.Black, X, 90 + 90 + Y1);
            g.DrawString(String.Format("检查日期：{0}", r.dtxd.Jlrq), new Font("宋体", 33), Brushes.Black, X + 1500, 90 + 90 + Y1);

            // The column header labels sit at y 504, inside the first grid row (495 to 546). Their
            // x positions step by 165 to match the vertical lines. The extra -15, +15 and +30
            // nudge longer or shorter labels toward the middle of their cells.
            g.DrawString(String.Format("心率失常统计表"), new Font("宋体", 30), Brushes.Black, X + 900, 120 + 120 + Y1 + Y);
            g.DrawString(String.Format("时间"), new Font("宋体", 30), Brushes.Black, X + 30, 147 + 147 + Y1 + Y);
            g.DrawString(String.Format("最小"), new Font("宋体", 30), Brushes.Black, X + 30 + 165, 147 + 147 + Y1 + Y);
            g.DrawString(String.Format("平均"), new Font("宋体", 30), Brushes.Black, X + 30 + 330, 147 + 147 + Y1 + Y);
            g.DrawString(String.Format("最大"), new Font("宋体", 30), Brushes.Black, X + 30 + 495, 147 + 147 + Y1 + Y);
            g.DrawString(String.Format("室上早"), new Font("宋体", 30), Brushes.Black, X + 30 + 660 - 15, 147 + 147 + Y1 + Y);
            g.DrawString(String.Format("室上对"), new Font("宋体", 30), Brushes.Black, X + 30 + 825 - 15, 147 + 147 + Y1 + Y);
            g.DrawString(String.Format("室上二联"), new Font("宋体", 30), Brushes.Black, X + 990, 147 + 147 + Y1 + Y);
            g.DrawString(String.Format("室上三联"), new Font("宋体", 30), Brushes.Black, X + 1155, 147 + 147 + Y1 + Y);
            g.DrawString(String.Format("室早"), new Font("宋体", 30), Brushes.Black, X + 1320 + 15, 147 + 147 + Y1 + Y);
            g.DrawString(String.Format("室对"), new Font("宋体", 30), Brushes.Black, X + 1485 + 15, 147 + 147 + Y1 + Y);
            g.DrawString(String.Format("室二联"), new Font("宋体", 30), Brushes.Black, X + 1650 + 15, 147 + 147 + Y1 + Y);
            g.DrawString(String.Format("室三联"), new Font("宋体", 30), Brushes.Black, X + 1815 + 15, 147 + 147 + Y1 + Y);
            g.DrawString(String.Format("长间歇"), new Font("宋体", 30), Brushes.Black, X + 1980 + 30, 147 + 147 + Y1 + Y);

            // This rule at y 384 separates the name and date line (y 330) from the table title (y
            // 450). It is not part of the grid.
            g.DrawLine(pen, new Point(X, 117 + 117 + Y1), new Point(2340 + X, 117 + 117 + Y1));
            // Lines fall at y = 444 + 51i, so i from 1 to 30 gives 495 through 1974. That frames
            // 29 rows: the header, 26 data rows, the per-mille row and the Tot24 row. Changing the
            // row count means changing this bound, the vertical line ends and the data loop
            // together.
            for (int i = 1; i < 31; i++)
            {
                g.DrawLine(pen, new Point(X, 117 + 117 + (17 * 3 * i) + Y1 + Y), new Point(2340 + X, 117 + 117 + (17 * 3 * i) + Y1 + Y));
            }

            for (int j = 0; j < 13; j++)
            {
                g.DrawLine(pen, new Point(X + j * 55 * 3, 285 + Y1 + Y), new Point(X + j * 55 * 3, 1767 + Y1 + Y));
            }

            // The end point 234 + 150 + 1320 + 156 + 57 + 60 = 1977 matches the end of the other
            // vertical lines (1767 + 210), so all column lines stop together.
            g.DrawLine(pen, new Point(X + 2340, 117 + 117 + Y1 + 51 + Y), new Point(X + 2340, 117 + 117 + Y1 + 1320 + 156 + 57 + Y));

            // Data row j is drawn at y 549 + 51j. Entries 0 to 25 are indexed directly, so a
            // shorter xlsc throws an index exception, and any entries past 25 are ignored.
            for (int j = 0; j < 26; j++)
            {
                g.DrawString(String.Format("{0}", r.xlsc[j].Sjd.ToString()), new Font("宋体", 33), Brushes.Black, X + 30, 339 + Y1 + j * 17 * 3 + Y);
                g.DrawString(String.Format("{0}", r.xlsc[j].Min.ToString()), new Font("宋体", 33), Brushes.Black, X + 30 + 165, 339 + Y1 + j * 17 * 3 + Y);
                g.DrawString(String.Format("{0}", r.xlsc[j].Avg.ToString()), new Font("宋体", 33), Brushes.Black, X + 30 + 330, 339 + Y1 + j * 17 * 3 + Y);
                g.DrawString(String.Format("{0}", r.xlsc[j].Max.ToString()), new Font("宋体", 33), Brushes.Black, X + 30 + 495, 339 + Y1 + j * 17 * 3 + Y);
                g.DrawString(String.Format("{0}", r.xlsc[j].Ssz.ToString()), new Font("宋体", 33), Brushes.Black, X + 30 + 660, 339 + Y1 + j * 17 * 3 + Y);
                g.DrawString(String.Format("{0}", r.xlsc[j].Sszcd.ToString()), new Font("宋体", 33), Brushes.Black, X + 30 + 825, 339 + Y1 + j * 17 * 3 + Y);
                g.DrawString(String.Format("{0}", r.xlsc[j].Ssel.ToString()), new Font("宋体", 33), Brushes.Black, X + 30 + 990, 339 + Y1 + j * 17 * 3 + Y);
                g.DrawString(String.Format("{0}", r.xlsc[j].Sssl.ToString()), new Font("宋体", 33), Brushes.Black, X + 30 + 1155, 339 + Y1 + j * 17 * 3 + Y);
                g.DrawString(String.Format("{0}", r.xlsc[j].Sz.ToString()), new Font("宋体", 33), Brushes.Black, X + 30 + 1320, 339 + Y1 + j * 17 * 3 + Y);
                g.DrawString(String.Format("{0}", r.xlsc[j].Szcd.ToString()), new Font("宋体", 33), Brushes.Black, X + 30 + 1485, 339 + Y1 + j * 17 * 3 + Y);
                g.DrawString(String.Format("{0}", r.xlsc[j].Sel.ToString()), new Font("宋体", 33), Brushes.Black, X + 30 + 1650, 339 + Y1 + j * 17 * 3 + Y);
                g.DrawString(String.Format("{0}", r.xlsc[j].Ssl.ToString()), new Font("宋体", 33), Brushes.Black, X + 30 + 1815, 339 + Y1 + j * 17 * 3 + Y);
                g.DrawString(String.Format("{0}", r.xlsc[j].Cjx.ToString()), new Font("宋体", 33), Brushes.Black, X + 30 + 1980, 339 + Y1 + j * 17 * 3 + Y);

            }
            // This label uses x 21 and y 342, not 30 and 339 like the other cells, so it sits
            // slightly left of and below them.
            g.DrawString(String.Format("{0}", "千分比"), new Font("宋体", 33), Brushes.Black, X + 21, 342 + Y1 + 26 * 17 * 3 + Y);
            g.DrawString(String.Format("{0}", "Tot24"), new Font("宋体", 33), Brushes.Black, X + 30, 339 + Y1 + 27 * 17 * 3 + Y);

            {
                // For Min, Avg and Max, the summary averages only the nonzero rows. Zero rows add
                // nothing to Sum and are not counted, so empty hours do not pull the mean down.
                // For example, values 60, 0 and 70 give Sum 130 and count 2, which shows 65.
                // Integer division truncates the result. If every row is zero, the guard shows 0
                // instead of dividing by zero. The per-mille cell for these columns is always 0.
                int Sum = 0;
                int count = 0;
                for (int i = 0; i < 26; i++)
                {
                    if (Convert.ToInt32(r.xlsc[i].Min) != 0)
                    {
                        count++;
                    }
                    Sum += Convert.ToInt32(r.xlsc[i].Min);
                }
                g.DrawString(String.Format("{0}", 0), new Font("宋体", 33), Brushes.Black, X + 30 + 165, 339 + Y1 + 26 * 17 * 3 + Y);
                g.DrawString(String.Format("{0}", count == 0 ? 0 : Sum / count), new Font("宋体", 33), Brushes.Black, X + 30 + 165, 339 + Y1 + 27 * 17 * 3 + Y);

                Sum = 0;
                count = 0;
                for (int i = 0; i < 26; i++)
                {
                    if (Convert.ToInt32(r.xlsc[i].Avg) != 0)
                    {
                        count++;
                    }
                    Sum += Convert.ToInt32(r.xlsc[i].Avg);
                }
                g.DrawString(String.Format("{0}", 0), new Font("宋体", 33), Brushes.Black, X + 30 + 330, 339 + Y1 + 26 * 17 * 3 + Y);
                g.DrawString(String.Format("{0}", count == 0 ? 0 : Sum / count), new Font("宋体", 33), Brushes.Black, X + 30 + 330, 339 + Y1 + 27 * 17 * 3 + Y);

                Sum = 0;
                count = 0;
                for (int i = 0; i < 26; i++)
                {
                    if (Convert.ToInt32(r.xlsc[i].Max) != 0)
                    {
                        count++;
                    }
                    Sum += Convert.ToInt32(r.xlsc[i].Max);
                }
                g.DrawString(String.Format("{0}", 0), new Font("宋体", 33), Brushes.Black, X + 30 + 495, 339 + Y1 + 26 * 17 * 3 + Y);
                g.DrawString(String.Format("{0}", count == 0 ? 0 : Sum / count), new Font("宋体", 33), Brushes.Black, X + 30 + 495, 339 + Y1 + 27 * 17 * 3 + Y);

                // For each event column, the Tot24 cell shows the sum of all 26 rows. The
                // per-mille cell divides that sum by r.dtxd.Xbgs. Because both operands are
                // doubles, an Xbgs of zero prints Infinity or NaN instead of throwing.
                Sum = 0;
                for (int i = 0; i < 26; i++)
                {
                    Sum += Convert.ToInt32(r.xlsc[i].Ssz);
                }
                // The sum is converted to double before dividing, so the fraction is kept. A
                // 24-hour total of 245 in 98000 beats shows as 2.5 in the per-mille row and 245
                // in Tot24.
                g.DrawString(String.Format("{0}", Math.Round(Convert.ToDouble(Sum) * 1000 / Convert.ToDouble(r.dtxd.Xbgs), 2)), new Font("宋体", 33), Brushes.Black, X + 30 + 660, 339 + Y1 + 26 * 17 * 3 + Y);
                g.DrawString(String.Format("{0}", Sum), new Font("宋体", 33), Brushes.Black, X + 30 + 660, 339 + Y1 + 27 * 17 * 3 + Y);

                // The remaining event columns repeat the same sum, per-mille and total steps. Only
                // the field read and the x offset change, and each x offset matches that column's
                // header.
                Sum = 0;
                for (int i = 0; i < 26; i++)
                {
                    Sum += Convert.ToInt32(r.xlsc[i].Sszcd);
                }
                g.DrawString(String.Format("{0}", Math.Round(Convert.ToDouble(Sum) * 1000 / Convert.ToDouble(r.dtxd.Xbgs), 2)), new Font("宋体", 33), Brushes.Black, X + 30 + 825, 339 + Y1 + 26 * 17 * 3 + Y);
                g.DrawString(String.Format("{0}", Sum), new Font("宋体", 33), Brushes.Black, X + 30 + 825, 339 + Y1 + 27 * 17 * 3 + Y);

                Sum = 0;
                for (int i = 0; i < 26; i++)
                {
                    Sum += Convert.ToInt32(r.xlsc[i].Ssel);
                }
                g.DrawString(String.Format("{0}", Math.Round(Convert.ToDouble(Sum) * 1000 / Convert.ToDouble(r.dtxd.Xbgs), 2)), new Font("宋体", 33), Brushes.Black, X + 30 + 990, 339 + Y1 + 26 * 17 * 3 + Y);
                g.DrawString(String.Format("{0}", Sum), new Font("宋体", 33), Brushes.Black, X + 30 + 990, 339 + Y1 + 27 * 17 * 3 + Y);

                Sum = 0;
                for (int i = 0; i < 26; i++)
                {
                    Sum += Convert.ToInt32(r.xlsc[i].Sssl);
                }
                g.DrawString(String.Format("{0}", Math.Round(Convert.ToDouble(Sum) * 1000 / Convert.ToDouble(r.dtxd.Xbgs), 2)), new Font("宋体", 33), Brushes.Black, X + 30 + 1155, 339 + Y1 + 26 * 17 * 3 + Y);
                g.DrawString(String.Format("{0}", Sum), new Font("宋体", 33), Brushes.Black, X + 30 + 1155, 339 + Y1 + 27 * 17 * 3 + Y);

                Sum = 0;
                for (int i = 0; i < 26; i++)
                {
                    Sum += Convert.ToInt32(r.xlsc[i].Sz);
                }
                g.DrawString(String.Format("{0}", Math.Round(Convert.ToDouble(Sum) * 1000 / Convert.ToDouble(r.dtxd.Xbgs), 2)), new Font("宋体", 33), Brushes.Black, X + 30 + 1320, 339 + Y1 + 26 * 17 * 3 + Y);
                g.DrawString(String.Format("{0}", Sum), new Font("宋体", 33), Brushes.Black, X + 30 + 1320, 339 + Y1 + 27 * 17 * 3 + Y);

                Sum = 0;
                for (int i = 0; i < 26; i++)
                {
                    Sum += Convert.ToInt32(r.xlsc[i].Szcd);
                }
                g.DrawString(String.Format("{0}", Math.Round(Convert.ToDouble(Sum) * 1000 / Convert.ToDouble(r.dtxd.Xbgs), 2)), new Font("宋体", 33), Brushes.Black, X + 30 + 1485, 339 + Y1 + 26 * 17 * 3 + Y);
                g.DrawString(String.Format("{0}", Sum), new Font("宋体", 33), Brushes.Black, X + 30 + 1485, 339 + Y1 + 27 * 17 * 3 + Y);

                Sum = 0;
                for (int i = 0; i < 26; i++)
                {
                    Sum += Convert.ToInt32(r.xlsc[i].Sel);
                }
                g.DrawString(String.Format("{0}", Math.Round(Convert.ToDouble(Sum) * 1000 / Convert.ToDouble(r.dtxd.Xbgs), 2)), new Font("宋体", 33), Brushes.Black, X + 30 + 1650, 339 + Y1 + 26 * 17 * 3 + Y);
                g.DrawString(String.Format("{0}", Sum), new Font("宋体", 33), Brushes.Black, X + 30 + 1650, 339 + Y1 + 27 * 17 * 3 + Y);

                Sum = 0;
                for (int i = 0; i < 26; i++)
                {
                    Sum += Convert.ToInt32(r.xlsc[i].Ssl);
                }
                g.DrawString(String.Format("{0}", Math.Round(Convert.ToDouble(Sum) * 1000 / Convert.ToDouble(r.dtxd.Xbgs), 2)), new Font("宋体", 33), Brushes.Black, X + 30 + 1815, 339 + Y1 + 26 * 17 * 3 + Y);
                g.DrawString(String.Format("{0}", Sum), new Font("宋体", 33), Brushes.Black, X + 30 + 1815, 339 + Y1 + 27 * 17 * 3 + Y);

                Sum = 0;
                for (int i = 0; i < 26; i++)
                {
                    Sum += Convert.ToInt32(r.xlsc[i].Cjx);
                }
                g.DrawString(String.Format("{0}", Math.Round(Convert.ToDouble(Sum) * 1000 / Convert.ToDouble(r.dtxd.Xbgs), 2)), new Font("宋体", 33), Brushes.Black, X + 30 + 1980, 339 + Y1 + 26 * 17 * 3 + Y);
                g.DrawString(String.Format("{0}", Sum), new Font("宋体", 33), Brushes.Black, X + 30 + 1980, 339 + Y1 + 27 * 17 * 3 + Y);
            }

            // Because this block omits Y, changing Y moves the statistics table but not the event
            // table. The event table could then overlap the statistics table or leave a gap.
            g.DrawString(String.Format("心电事件记录表"), new Font("宋体", 30), Brushes.Black, X + 900, 1860 + Y1 + Y);
            // Lines fall at y 2130 + 51i, and Count + 2 lines frame the header row plus one row
            // per event. With no events, only the header row is boxed.
            for (int i = 0; i < r.xdpd.Count + 2; i++)
            {
                g.DrawLine(pen, new Point(X, 1980 + Y1 + i * 17 * 3), new Point(2340 + X, 1980 + Y1 + i * 17 * 3));
            }
            // These are the left edge, the divider at x 960 between the time and event columns,
            // and the right edge. Each spans 51 × (Count + 1) pixels, which matches the horizontal
            // lines.
            g.DrawLine(pen, new Point(X, 1980 + Y1), new Point(X, 1980 + Y1 + 17 * (r.xdpd.Count + 1) * 3));
            g.DrawLine(pen, new Point(X + 900, 1980 + Y1), new Point(X + 900, 1980 + Y1 + 17 * (r.xdpd.Count + 1) * 3));
            g.DrawLine(pen, new Point(X + 2340, 1980 + Y1), new Point(X + 2340, 1980 + Y1 + 17 * (r.xdpd.Count + 1) * 3));

            g.DrawString(String.Format("{0}", "发生时间"), new Font("宋体", 33), Brushes.Black, X + 30, 1980 + 6 + Y1);
            g.DrawString(String.Format("{0}", "记录事件"), new Font("宋体", 33), Brushes.Black, X + 1530, 1980 + 6 + Y1);

            for (int i = 0; i < r.xdpd.Count; i++)
            {
                // bxqd is divided by 100 before conversion, and the result is added to StartTime
                // as seconds. For example, 360000 becomes 3600 seconds and prints one hour after
                // the start. Row i is drawn at y 2187 + 51i.
                g.DrawString(String.Format("{0}", p.StartTime.AddSeconds(Convert.ToDouble(r.xdpd[i].bxqd / 100)).ToString("yyyy年MM月dd日HH时mm分ss秒")), new Font("宋体", 33), Brushes.Black, X + 30, 1980 + 6 + 51 + i * 17 * 3 + Y1);
                g.DrawString(String.Format("{0}", r.xdpd[i].zdmc), new Font("宋体", 33), Brushes.Black, X + 900 + 30 + 15, 1980 + 6 + 51 + i * 17 * 3 + Y1);
            }

            // The footer rule sits at a fixed y of 234 + 150 + 2907 = 3291, regardless of event
            // count. Event rows from about the 22nd onward reach or pass it.
            g.DrawLine(pen, new Point(X, 117 + 117 + Y1 + 2901 + 6), new Point(2340 + X, 117 + 117 + Y1 + 2901 + 6));
            // The footer caption at y 3315 repeats the titles of both tables.
            g.DrawString(String.Format("心率失常统计表、心电事件记录表"), new Font("宋体", 30), Brushes.Black, X, 3165 + Y1);

            g.DrawImage(image, 0, 0, 0, 0);
            // Each call creates a new Bitmap, which the caller receives and must dispose.
            return image;
        }
    }
}
