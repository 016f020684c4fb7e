/*
 * Paints two English-language pages of a Holter ECG report onto a GDI+ Graphics supplied by the
 * caller, using the pen member for ruled and trace lines. EN_PaintxXlsctjb draws one page at fixed
 * pixel positions. It holds a 26-row hourly arrhythmia table read from r.xlsc, two rows of column
 * totals, and a list of r.xdpd events with their clock times. EN_PaintXdpd walks the same r.xdpd
 * list and paints one scaled page per event, each stacked below the last. Each page holds twelve
 * lead traces parsed from the event's HolterData text, plus a header and a dotted grid. In both
 * methods an event's time is p.StartTime plus bxqd/100 seconds.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Security.AccessControl;
using System.Windows.Forms;

using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Zip;

namespace braderex.ECGDAL
{
    public partial class PaintReport
    {
        /// <summary>
        /// Draws the statistics page at unscaled pixel positions. r.xlsc must hold at least 26
        /// entries, or the row loops throw. r.dtxd supplies the recording date, the heart-rate
        /// summary and the beat count Xbgs that the per-thousand rates divide by.
        /// </summary>
        public void EN_PaintxXlsctjb(braderex.Model.ECG.ReportModel r, braderex.Model.ECG.EcgPatientModel p, String Header, Graphics g)
        {


            // Left margin for every column. Unlike EN_PaintXdpd, nothing in this method is
            // multiplied by a scale factor.
            int Xpos = 20;
            int Ypos = 50;//页眉之后开始
            // Extra vertical gap added to the statistics table rows so they clear the section
            // title drawn at y 150.
            int Jgkd = 20;//间隔


            // The caller's Header text is drawn first, above the fixed English report title.
            g.DrawString(String.Format("{0}", Header),
                                       new Font("宋体", 15),
                                       Brushes.Black,
                                       250,
                                       30);
            g.DrawString(String.Format("Multi lead synchronous long-term HOLTER dynamic ECG report"),
                                       new Font("宋体", 15),
                                       Brushes.Black,
                                       140,
                                       60);



            g.DrawString(String.Format("Name:{0}", p.Name),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       Xpos,
                                       60 + Ypos);
            // The recording date text has 年 and 月 replaced by '-' and 日 removed, which turns the
            // Chinese date form into a dash-separated one.
            g.DrawString(String.Format("Date:{0}", r.dtxd.Jlrq.Replace("年", "-").Replace("月", "-").Replace("日", "")),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       Xpos + 500,
                                       60 + Ypos);

            // Section title at y = 80 + 50 + 20 = 150, just above the table's first grid line at
            // 165.
            g.DrawString(String.Format("Arrhythmia Statistics"),
                                       new Font("宋体", 10),
                                       Brushes.Black,
                                       (Xpos + 300),
                                       (80 + Ypos + Jgkd));

            // Column headings sit in the first table row at y = 98 + 50 + 20 = 168. Columns are 55
            // pixels apart starting at x 30, matching the vertical rules drawn below.
            g.DrawString(String.Format("Time"),
                                       new Font("宋体", 10),
                                       Brushes.Black,
                                       (Xpos + 10),
                                       (98 + Ypos + Jgkd));
            g.DrawString(String.Format("Min"),
                                       new Font("宋体", 10),
                                       Brushes.Black,
                                       (Xpos + 65),
                                       (98 + Ypos + Jgkd));
            g.DrawString(String.Format("Ave"),
                                       new Font("宋体", 10),
                                       Brushes.Black,
                                       (Xpos + 120),
                                       (98 + Ypos + Jgkd));
            g.DrawString(String.Format("Max"),
                                       new Font("宋体", 10),
                                       Brushes.Black,
                                       (Xpos + 175),
                                       (98 + Ypos + Jgkd));
            g.DrawString(String.Format("AP"),
                                       new Font("宋体", 10),
                                       Brushes.Black,
                                       (Xpos + 225),
                                       (98 + Ypos + Jgkd));
            g.DrawString(String.Format("APP"),
                                       new Font("宋体", 10),
                                       Brushes.Black,
                                       (Xpos + 280),
                                       (98 + Ypos + Jgkd));
            g.DrawString(String.Format("APB"),
                                       new Font("宋体", 10),
                                       Brushes.Black,
                                       (Xpos + 330),
                                       (98 + Ypos + Jgkd));
            g.DrawString(String.Format("APT"),
                                       new Font("宋体", 10),
                                       Brushes.Black,
                                       (Xpos + 385),
                                       (98 + Ypos + Jgkd));

            g.DrawString(String.Format("VE"),
                                      new Font("宋体", 10),
                                      Brushes.Black,
                                      (Xpos + 445),
                                      (98 + Ypos + Jgkd));
            g.DrawString(String.Format("VEP"),
                                      new Font("宋体", 10),
                                      Brushes.Black,
                                      (Xpos + 500),
                                      (98 + Ypos + Jgkd));
            g.DrawString(String.Format("VEB"),
                                      new Font("宋体", 10),
                                      Brushes.Black,
                                      (Xpos + 555),
                                      (98 + Ypos + Jgkd));
            g.DrawString(String.Format("VET"),
                                      new Font("宋体", 10),
                                      Brushes.Black,
                                      (Xpos + 610),
                                      (98 + Ypos + Jgkd));
            g.DrawString(String.Format("LP"),
                                      new Font("宋体", 10),
                                      Brushes.Black,
                                      (Xpos + 670),
                                      (98 + Ypos + Jgkd));
            // Rule at y 128 under the name and date line. It sits above the section title, not on
            // the table.
            g.DrawLine(pen, new Point(Xpos, 78 + Ypos), new Point(800, 78 + Ypos));

            // Thirty rules at y = 128 + 17i + 20, from 165 to 658, bound 29 rows of 17 pixels
            // each: the heading row, 26 hourly rows and the two total rows.
            for (int i = 1; i < 31; i++)
                g.DrawLine(pen, new Point(Xpos, (78 + Ypos) + i * 17 + Jgkd), new Point(800, (78 + Ypos) + i * 17 + Jgkd));
            // Thirteen column rules at x = 20, 75, ... 680, running from y 165 to 165 + 442 + 52 =
            // 659. That covers all 29 rows.
            for (int i = 0; i < 13; i++)
            {
                g.DrawLine(pen, new Point(Xpos + i * 55, 95 + Ypos + Jgkd), new Point(Xpos + i * 55, 95 + Ypos + Jgkd + 17 * 26 + 52));
            }
            // Right border at x 800. The last column (LP) is therefore 120 pixels wide, against 55
            // for the others.
            g.DrawLine(pen, new Point(Xpos + 780, (78 + Ypos) + (17) + Jgkd), new Point(Xpos + 780, (78 + Ypos) + (17 * 26) + (52) + (17) + Jgkd));



            // Exactly 26 rows are drawn whatever the length of r.xlsc. A shorter list throws
            // ArgumentOutOfRange or IndexOutOfRange before anything below is painted.
            for (int i = 0; i < 26; i++)
            {
                // Row i text baseline is 183 + 17i, so row 0 lands at 183 and row 25 at 608. That
                // puts each row inside the band between rules 182 + 17i and 199 + 17i.
                g.DrawString(String.Format("{0}", r.xlsc[i].Sjd.ToString()),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       (Xpos + 10),
                                       (98 + Ypos + 15 + i * 17 + Jgkd));
                g.DrawString(String.Format("{0}", r.xlsc[i].Min.ToString()),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       (Xpos + 10 + 55),
                                       (98 + Ypos + 15 + i * 17 + Jgkd));
                g.DrawString(String.Format("{0}", r.xlsc[i].Avg.ToString()),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       (Xpos + 10 + 110),
                                       (98 + Ypos + 15 + i * 17 + Jgkd));
                g.DrawString(String.Format("{0}", r.xlsc[i].Max.ToString()),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       (Xpos + 10 + 165),
                                       (98 + Ypos + 15 + i * 17 + Jgkd));
                g.DrawString(String.Format("{0}", r.xlsc[i].Ssz.ToString()),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       (Xpos + 10 + 220),
                                       (98 + Ypos + 15 + i * 17 + Jgkd));
                g.DrawString(String.Format("{0}", r.xlsc[i].Sszcd.ToString()),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       (Xpos + 10 + 275),
                                       (98 + Ypos + 15 + i * 17 + Jgkd));
                g.DrawString(String.Format("{0}", r.xlsc[i].Ssel.ToString()),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       (Xpos + 10 + 330),
                                       (98 + Ypos + 15 + i * 17 + Jgkd));
                g.DrawString(String.Format("{0}", r.xlsc[i].Sssl.ToString()),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       (Xpos + 10 + 385),
                                       (98 + Ypos + 15 + i * 17 + Jgkd));
                g.DrawString(String.Format("{0}", r.xlsc[i].Sz.ToString()),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       (Xpos + 10 + 440),
                                       (98 + Ypos + 15 + i * 17 + Jgkd));

                g.DrawString(String.Format("{0}", r.xlsc[i].Szcd.ToString()),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       (Xpos + 10 + 495),
                                       (98 + Ypos + 15 + i * 17 + Jgkd));
                g.DrawString(String.Format("{0}", r.xlsc[i].Sel.ToString()),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       (Xpos + 10 + 550),
                                       (98 + Ypos + 15 + i * 17 + Jgkd));
                g.DrawString(String.Format("{0}", r.xlsc[i].Ssl.ToString()),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       (Xpos + 10 + 605),
                                       (98 + Ypos + 15 + i * 17 + Jgkd));
                g.DrawString(String.Format("{0}", r.xlsc[i].Cjx.ToString()),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       (Xpos + 10 + 660),
                                       (98 + Ypos + 15 + i * 17 + Jgkd));
            }

            // The first total row holds each column total per thousand beats (Xbgs), marked '‰'.
            // The second row, "Tot24", holds the plain totals.
            g.DrawString(String.Format("{0}", "‰"),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       Xpos + 7,
                                       (98 + Ypos + 16 + 442 + Jgkd));
            g.DrawString(String.Format("{0}", "Tot24"),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       Xpos + 10,
                                       (98 + Ypos + 15 + 442 + 17 + Jgkd));
            // In the Min, Ave and Max columns the per-thousand row shows a literal 0. The Tot24
            // row shows r.dtxd.Zdxl, Pjxl and Zgxl instead of anything summed from r.xlsc.
            g.DrawString(String.Format("{0}", 0),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       (Xpos + 10 + 55),
                                       (98 + Ypos + 15 + 442 + Jgkd));
            g.DrawString(String.Format("{0}", r.dtxd.Zdxl),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       (Xpos + 10 + 55),
                                       (98 + Ypos + 15 + 442 + 17 + Jgkd));
            g.DrawString(String.Format("{0}", 0),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       (Xpos + 10 + 110),
                                       (98 + Ypos + 15 + 442 + Jgkd));
            g.DrawString(String.Format("{0}", r.dtxd.Pjxl),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       (Xpos + 10 + 110),
                                       (98 + Ypos + 15 + 442 + 17 + Jgkd));
            g.DrawString(String.Format("{0}", 0),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       (Xpos + 10 + 165),
                                       (98 + Ypos + 15 + 442 + Jgkd));
            g.DrawString(String.Format("{0}", r.dtxd.Zgxl),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       (Xpos + 10 + 165),
                                       (98 + Ypos + 15 + 442 + 17 + Jgkd));
            // AP column total over the 26 rows. Convert.ToInt32 throws on text that is not a whole
            // number, and int addition wraps silently on overflow.
            int total = 0;
            for (int i = 0; i < 26; i++)
                total += Convert.ToInt32(r.xlsc[i].Ssz);
            // Per-thousand rate is total * 1000 / Xbgs, rounded to two decimals; e.g. 37 events
            // over 100000 beats gives 0.37. The division is in double, so an Xbgs of zero prints a
            // non-finite value instead of throwing.
            g.DrawString(String.Format("{0}", Math.Round(Convert.ToDouble(total) * 1000 / Convert.ToDouble(r.dtxd.Xbgs), 2)),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       Xpos + 10 + 220,
                                       (98 + Ypos + 15 + 442 + Jgkd));
            // Plain total goes one row lower (y 642) in the same column as its rate (y 625).
            g.DrawString(String.Format("{0}", total),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       Xpos + 10 + 220,
                                       (98 + Ypos + 15 + 442 + 17 + Jgkd));


            // total is reset before each column. The same sum, rate and total steps repeat for
            // APP, APB, APT, VE, VEP, VEB, VET and LP, each 55 pixels further right.
            total = 0;
            for (int i = 0; i < 26; i++)
                total += Convert.ToInt32(r.xlsc[i].Sszcd);
            g.DrawString(String.Format("{0}", Math.Round(Convert.ToDouble(total) * 1000 / Convert.ToDouble(r.dtxd.Xbgs), 2)),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       (Xpos + 10 + 275),
                                       98 + Ypos + 15 + 442 + Jgkd);
            g.DrawString(String.Format("{0}",total),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       (Xpos + 10 + 275),
                                       98 + Ypos + 15 + 442 + 17 + Jgkd);


            total = 0;
            for (int i = 0; i < 26; i++)
                total += Convert.ToInt32(r.xlsc[i].Ssel);
            // The "+ +Jgkd" here is a unary plus, so the y value equals that of the other rate
            // cells.
            g.DrawString(String.Format("{0}", Math.Round(Convert.ToDouble(total) * 1000 / Convert.ToDouble(r.dtxd.Xbgs), 2)),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       (Xpos + 10 + 330),
                                       (98 + Ypos + 15 + 442 + +Jgkd));
            g.DrawString(String.Format("{0}", total),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       (Xpos + 10 + 330),
                                       (98 + Ypos + 15 + 442 + 17 + Jgkd));

            total = 0;
            for (int i = 0; i < 26; i++)
                total += Convert.ToInt32(r.xlsc[i].Sssl);
            g.DrawString(String.Format("{0}", Math.Round(Convert.ToDouble(total) * 1000 / Convert.ToDouble(r.dtxd.Xbgs), 2)),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       (Xpos + 10 + 385),
                                       (98 + Ypos + 15 + 442 + +Jgkd));
            g.DrawString(String.Format("{0}", total),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       (Xpos + 10 + 385),
                                       (98 + Ypos + 15 + 442 + 17 + Jgkd));

            total = 0;
            for (int i = 0; i < 26; i++)
                total += Convert.ToInt32(r.xlsc[i].Sz);
            g.DrawString(String.Format("{0}", Math.Round(Convert.ToDouble(total) * 1000 / Convert.ToDouble(r.dtxd.Xbgs), 2)),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       (Xpos + 10 + 440),
                                       (98 + Ypos + 15 + 442 + Jgkd));
            g.DrawString(String.Format("{0}", total),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       (Xpos + 10 + 440),
                                       (98 + Ypos + 15 + 442 + 17 + Jgkd));


            total = 0;
            for (int i = 0; i < 26; i++)
                total += Convert.ToInt32(r.xlsc[i].Szcd);
            g.DrawString(String.Format("{0}", Math.Round(Convert.ToDouble(total) * 1000 / Convert.ToDouble(r.dtxd.Xbgs), 2)),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       (Xpos + 10 + 495),
                                       (98 + Ypos + 15 + 442 + Jgkd));
            g.DrawString(String.Format("{0}", total),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       (Xpos + 10 + 495),
                                       (98 + Ypos + 15 + 442 + 17 + Jgkd));

            total = 0;
            for (int i = 0; i < 26; i++)
                total += Convert.ToInt32(r.xlsc[i].Sel);
            g.DrawString(String.Format("{0}", Math.Round(Convert.ToDouble(total) * 1000 / Convert.ToDouble(r.dtxd.Xbgs), 2)),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       (Xpos + 10 + 550),
                                       98 + Ypos + 15 + 442 + Jgkd);
            g.DrawString(String.Format("{0}", total),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       (Xpos + 10 + 550),
                                       98 + Ypos + 15 + 442 + 17 + Jgkd);


            total = 0;
            for (int i = 0; i < 26; i++)
                total += Convert.ToInt32(r.xlsc[i].Ssl);

            g.DrawString(String.Format("{0}", Math.Round(Convert.ToDouble(total) * 1000 / Convert.ToDouble(r.dtxd.Xbgs), 2)),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       (Xpos + 10 + 605),
                                       (98 + Ypos + 15 + 442 + Jgkd));
            g.DrawString(String.Format("{0}", total),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       (Xpos + 10 + 605),
                                       (98 + Ypos + 15 + 442 + 17 + Jgkd));

            total = 0;
            for (int i = 0; i < 26; i++)
                total += Convert.ToInt32(r.xlsc[i].Cjx);
            g.DrawString(String.Format("{0}", Math.Round(Convert.ToDouble(total) * 1000 / Convert.ToDouble(r.dtxd.Xbgs), 2)),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       (Xpos + 10 + 660),
                                       (98 + Ypos + 15 + 442 + Jgkd));
            g.DrawString(String.Format("{0}", total),
                                       new Font("宋体", 11),
                                       Brushes.Black,
                                       (Xpos + 10 + 660),
                                       (98 + Ypos + 15 + 442 + 17 + Jgkd));

            // Events section title at y 690, below the last table rule at 658.
            g.DrawString(String.Format("ECG Events"),
                                      new Font("宋体", 10),
                                      Brushes.Black,
                                      Xpos + 300,
                                      Ypos + 620 + Jgkd);
            // Count + 2 horizontal rules starting at y 710, 17 apart. They frame a heading row
            // plus one row per event; with 3 events that is 5 rules, from 710 to 778.
            for (int i = 0; i < r.xdpd.Count + 2; i++)
                g.DrawLine(pen, new Point(Xpos, 660 + Ypos + i * 17), new Point(800, 660 + Ypos + i * 17));

            // Three vertical rules at x 20, 320 and 800 split the list into a time column and a
            // description column. Their height, 17 * (Count + 1), ends on the last horizontal
            // rule.
            g.DrawLine(pen, new Point(Xpos, 660 + Ypos), new Point(Xpos, 660 + Ypos + 17 * (r.xdpd.Count + 1)));
            g.DrawLine(pen, new Point(Xpos + 300, 660 + Ypos), new Point(Xpos + 300, 660 + Ypos + 17 * (r.xdpd.Count + 1)));
            g.DrawLine(pen, new Point(Xpos + 780, 660 + Ypos), new Point(Xpos + 780, 660 + Ypos + 17 * (r.xdpd.Count + 1)));


            g.DrawString(String.Format("{0}", "Time"),
                                      new Font("宋体", 11),
                                      Brushes.Black,
                                      Xpos + 10,
                                      Ypos + 660 + 2);
            // The "Events" heading is placed at x 530, well inside the description column that
            // starts at x 320.
            g.DrawString(String.Format("{0}", "Events"),
                                     new Font("宋体", 11),
                                     Brushes.Black,
                                     500 + Xpos + 10,
                                     Ypos + 660 + 2);




            // Event row i sits at y 729 + 17i, one row below the heading.
            for (int i = 0; i < r.xdpd.Count; i++)
            {
                g.DrawString(p.StartTime.AddSeconds(Convert.ToDouble(r.xdpd[i].bxqd / 100)).ToString(),
                                   new Font("宋体", 11),
                                   Brushes.Black,
                                   Xpos + 10,
                                   Ypos + 660 + 2 + 17 + i * 17);

                // zdmc is printed as given in the description column, 15 pixels right of its rule.
                g.DrawString(String.Format("{0}", r.xdpd[i].zdmc),
                                      new Font("宋体", 11),
                                      Brushes.Black,
                                      Xpos + 305 + 10,
                                      Ypos + 660 + 2 + 17 + i * 17);
            }




            // Footer rule at y 128 + 969 = 1097, with the page caption just below it at y 1105.
            g.DrawLine(pen, new Point(Xpos, (78 + Ypos) + 969), new Point(800, (78 + Ypos) + 969));
            g.DrawString(String.Format("Arrhythmia、Events"),
                                     new Font("宋体", 10),
                                     Brushes.Black,
                                     Xpos,
                                     1055 + Ypos);
        }

        /// <summary>
        /// Paints one page per entry of r.xdpd onto a single Graphics. Every coordinate and font
        /// size is multiplied by fdbs, and page xp is shifted down by 1130 * fdbs * xp. With fdbs
        /// 1, the third event (xp 2) starts at y 2260. fdbs must be at least 1: with 0 the grid
        /// loops step by 0 and never end.
        /// </summary>
        public void EN_PaintXdpd(braderex.Model.ECG.ReportModel r, braderex.Model.ECG.EcgPatientModel p, String Header, Graphics g, int fdbs)
        {



            // Xpos, Ypos and Jgkd mirror the statistics page margins, scaled by fdbs. Jgkd also
            // serves as the left edge of every trace and of the grid.
            int Xpos = 20 * fdbs;
            int Ypos = 50 * fdbs;
            int Jgkd = 20 * fdbs;//间隔
            // Top of the dotted grid: 120 * fdbs, just below the header lines.
            int Zxzbds = 120 * fdbs;

            for (int xp = 0; xp < r.xdpd.Count; xp++)
            {
                // One buffer is reused for all twelve leads of an event. Only indices 0 to 799 are
                // written.
                Point[] point = new Point[9600];

                // Collapsing "@@" to "@" first means one doubled separator does not insert an
                // empty lead: "a@@b" splits into two parts, not three. At least twelve parts must
                // remain, and they are read in the order I, II, III, aVF, aVL, aVR, V1 to V6.
                String[] jj1 = r.xdpd[xp].HolterData.Replace("@@", "@").Split('@');
                /////////////////////////////////////I//////////////////////////////////////

                String[] ysj1 = jj1[0].Split(';');//I导联数据

                // Each lead plots its first 800 samples, one per fdbs pixels from x = Jgkd. A
                // segment with fewer than 800 values throws, and int.Parse throws on an empty or
                // non-numeric value.
                for (int i = 0; i < 800; i++)
                {
                    point[i] = new Point(i * fdbs + Jgkd, 126 * fdbs - int.Parse(ysj1[i]) / 2 * fdbs + xp * 1130 * fdbs);
                    // The label is drawn once per lead, at the first sample. That sample only sets
                    // a point because a line needs two ends.
                    if (i == 0)
                    {
                        g.DrawString(String.Format("I"),
                                      new Font("宋体", 12 * fdbs, FontStyle.Bold),
                                      Brushes.Black,
                                      Jgkd,
                                      fdbs * 140 + xp * 1130 * fdbs);
                    }
                    else
                    {
                        // point[i - 1] was written earlier in this same loop, so values left from
                        // the previous lead never reach a line.
                        g.DrawLine(pen, point[i - 1], point[i]);
                    }
                }

                ///////////////////////////////////////II///////////////////////////////////////

                String[] ysj2 = jj1[1].Split(';');//II导联数据

                for (int i = 0; i < 800; i++)
                {
                    // For II and all later leads the scale is applied before halving. With fdbs 2,
                    // a value of 7 lifts the point 14 / 2 = 7 pixels, against 6 for lead I. With
                    // fdbs 1 both forms give 3.
                    point[i] = new Point(fdbs * i + Jgkd, 206 * fdbs + xp * 1130 * fdbs - fdbs * int.Parse(ysj2[i]) / 2);
                    if (i == 0)
                    {
                        g.DrawString(String.Format("II"),
                                       new Font("宋体", 12 * fdbs, FontStyle.Bold),
                                       Brushes.Black,
                                       Jgkd,
                                       fdbs * 221 + xp * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, point[i - 1], point[i]);
                    }
                }

                //////////////////////////////////////////III//////////////////////////////////////

                String[] ysj3 = jj1[2].Split(';');//III导联数据

                for (int i = 0; i < 800; i++)
                {
                    point[i] = new Point(fdbs * i + Jgkd, fdbs * 286 + xp * 1130 * fdbs - fdbs * int.Parse(ysj3[i]) / 2);
                    if (i == 0)
                    {
                        g.DrawString(String.Format("III"),
                                       new Font("宋体", 12 * fdbs, FontStyle.Bold),
                                       Brushes.Black,
                                       Jgkd,
                                       fdbs * 302 + xp * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, point[i - 1], point[i]);
                    }
                }
                //////////////////////////////////////avf/////////////////////////
                String[] avf = jj1[3].Split(';');//avf导联数据

                for (int i = 0; i < 800; i++)
                {
                    // Baselines run 126, 206, 286, 396, 476, 556, 606, 686, 776, 866, 946, 1026
                    // (times fdbs), so spacing between leads is not uniform. Each label's y is set
                    // on its own and does not follow from the baseline.
                    point[i] = new Point(fdbs * i + Jgkd, fdbs * 396 + xp * 1130 * fdbs - fdbs * int.Parse(avf[i]) / 2);
                    if (i == 0)
                    {
                        g.DrawString(String.Format("AVF"),
                                       new Font("宋体", 12 * fdbs, FontStyle.Bold),
                                       Brushes.Black,
                                       Jgkd,
                                       fdbs * 383 + xp * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, point[i - 1], point[i]);
                    }
                }
                //////////////////////////////////////avl/////////////////////////
                String[] avl = jj1[4].Split(';');//avl导联数据

                for (int i = 0; i < 800; i++)
                {
                    point[i] = new Point(fdbs * i + Jgkd, fdbs * 476 + xp * 1130 * fdbs - fdbs * int.Parse(avl[i]) / 2);
                    if (i == 0)
                    {
                        g.DrawString(String.Format("AVL"),
                                       new Font("宋体", 12 * fdbs, FontStyle.Bold),
                                       Brushes.Black,
                                       Jgkd,
                                       fdbs * 464 + xp * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, point[i - 1], point[i]);
                    }
                }
                //////////////////////////////////////avr/////////////////////////
                String[] avr = jj1[5].Split(';');//avr导联数据

                for (int i = 0; i < 800; i++)
                {
                    point[i] = new Point(fdbs * i + Jgkd, fdbs * 556 + xp * 1130 * fdbs - fdbs * int.Parse(avr[i]) / 2);
                    if (i == 0)
                    {
                        g.DrawString(String.Format("AVR"),
                                       new Font("宋体", 12 * fdbs, FontStyle.Bold),
                                       Brushes.Black,
                                       Jgkd,
                                       fdbs * 545 + xp * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, point[i - 1], point[i]);
                    }
                }

                //////////////////////////////////////v1/////////////////////////
                String[] v1 = jj1[6].Split(';');//v1导联数据

                for (int i = 0; i < 800; i++)
                {
                    point[i] = new Point(fdbs * i + Jgkd, fdbs * 606 + xp * 1130 * fdbs - fdbs * int.Parse(v1[i]) / 2);
                    if (i == 0)
                    {
                        g.DrawString(String.Format("V1"),
                                       new Font("宋体", 12 * fdbs, FontStyle.Bold),
                                       Brushes.Black,
                                       Jgkd,
                                       fdbs * 626 + xp * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, point[i - 1], point[i]);
                    }
                }
                //////////////////////////////////////v2/////////////////////////
                String[] v2 = jj1[7].Split(';');//v2导联数据

                for (int i = 0; i < 800; i++)
                {
                    point[i] = new Point(fdbs * i + Jgkd, fdbs * 686 + xp * 1130 * fdbs - fdbs * int.Parse(v2[i]) / 2);
                    if (i == 0)
                    {
                        g.DrawString(String.Format("V2"),
                                       new Font("宋体", 12 * fdbs, FontStyle.Bold),
                                       Brushes.Black,
                                       Jgkd,
                                       fdbs * 707 + xp * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, point[i - 1], point[i]);
                    }
                }
                //////////////////////////////////////v3/////////////////////////
                String[] v3 = jj1[8].Split(';');//v3导联数据

                for (int i = 0; i < 800; i++)
                {
                    point[i] = new Point(fdbs * i + Jgkd, fdbs * 776 + xp * 1130 * fdbs - fdbs * int.Parse(v3[i]) / 2);
                    if (i == 0)
                    {
                        g.DrawString(String.Format("V3"),
                                       new Font("宋体", 12 * fdbs, FontStyle.Bold),
                                       Brushes.Black,
                                       Jgkd,
                                       fdbs * 788 + xp * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, point[i - 1], point[i]);
                    }
                }
                //////////////////////////////////////v4/////////////////////////
                String[] v4 = jj1[9].Split(';');//v4导联数据

                for (int i = 0; i < 800; i++)
                {
                    point[i] = new Point(fdbs * i + Jgkd, fdbs * 866 + xp * 1130 * fdbs - fdbs * int.Parse(v4[i]) / 2);
                    if (i == 0)
                    {
                        g.DrawString(String.Format("V4"),
                                       new Font("宋体", 12 * fdbs, FontStyle.Bold),
                                       Brushes.Black,
                                       Jgkd,
                                       fdbs * 869 + xp * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, point[i - 1], point[i]);
                    }
                }
                //////////////////////////////////////v5/////////////////////////
                String[] v5 = jj1[10].Split(';');//v5导联数据

                for (int i = 0; i < 800; i++)
                {
                    point[i] = new Point(fdbs * i + Jgkd, fdbs * 946 + xp * 1130 * fdbs - fdbs * int.Parse(v5[i]) / 2);
                    if (i == 0)
                    {
                        g.DrawString(String.Format("V5"),
                                       new Font("宋体", 12 * fdbs, FontStyle.Bold),
                                       Brushes.Black,
                                       Jgkd,
                                       fdbs * 950 + xp * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, point[i - 1], point[i]);
                    }
                }
                //////////////////////////////////////v6/////////////////////////
                String[] v6 = jj1[11].Split(';');//v6导联数据

                for (int i = 0; i < 800; i++)
                {
                    point[i] = new Point(fdbs * i + Jgkd, fdbs * 1026 + xp * 1130 * fdbs - fdbs * int.Parse(v6[i]) / 2);
                    if (i == 0)
                    {
                        g.DrawString(String.Format("V6"),
                                       new Font("宋体", 12 * fdbs, FontStyle.Bold),
                                       Brushes.Black,
                                       Jgkd,
                                       fdbs * 1031 + xp * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, point[i - 1], point[i]);
                    }
                }
                // Dotted pen for the grid. It is created once per event page.
                Pen pen2 = new Pen(Color.Black, 1);
                pen2.DashStyle = DashStyle.Dot;
                // The header block uses the same x and y as the statistics page times fdbs, plus
                // the page's vertical offset.
                g.DrawString(String.Format("{0}", Header),
                                                                    new Font("宋体", fdbs * 15),
                                                                    Brushes.Black,
                                                                    250.0f * fdbs,
                                                                    30.0f * fdbs + 1130 * xp * fdbs);
                g.DrawString(String.Format("Multi lead synchronous long-term HOLTER dynamic ECG report"),
                                        new Font("宋体", fdbs * 15),
                                           Brushes.Black,
                                           140 * fdbs,
                                           60.0f * fdbs + 1130 * xp * fdbs);

                g.DrawString(String.Format("Name：{0}", p.Name),
                                       new Font("宋体", fdbs * 12),
                                       Brushes.Black,
                                       Jgkd,
                                       100.0f * fdbs + 1130 * xp * fdbs);
                // The event time uses the same StartTime + bxqd / 100 seconds rule as the
                // statistics page event list, printed through Convert.ToString.
                g.DrawString(String.Format("Date：{0}", Convert.ToString(p.StartTime.AddSeconds(Convert.ToDouble(r.xdpd[xp].bxqd / 100)))),
                                       new Font("宋体", fdbs * 11),
                                       Brushes.Black,
                                       Xpos + fdbs * 150,
                                       100.0f * fdbs + 1130 * xp * fdbs);
                g.DrawString(String.Format("Events：{0}", r.xdpd[xp].zdmc),
                                     new Font("宋体", fdbs * 11),
                                     Brushes.Black,
                                     Xpos + fdbs * 400,
                                     100.0f * fdbs + 1130 * xp * fdbs);
                // Fixed scale legend. Nothing in this method derives the trace scaling from it.
                g.DrawString(String.Format("1mv=10mm(1:1)"),
                                       new Font("宋体", fdbs * 10),
                                       Brushes.Black,
                                       Jgkd,
                                       120.0f * fdbs + 1130 * xp * fdbs);
                // Page numbers start at 1. Both footer items sit at y 1055 * fdbs + Ypos, i.e.
                // 1105 * fdbs within the page.
                g.DrawString(String.Format("Page{0}", xp + 1),
                                     new Font("宋体", fdbs * 12),
                                     Brushes.Black,
                                     Jgkd + fdbs * 750,
                                     fdbs * 1055 + Ypos + 1130 * xp * fdbs);
                g.DrawString(String.Format("{0}", "Events Chart"),
                                     new Font("宋体", fdbs * 10),
                                     Brushes.Black,
                                     Xpos,
                                     fdbs * 1055 + Ypos + 1130 * xp * fdbs);

                // Vertical grid lines every 20 * fdbs from 0 to 800 * fdbs inclusive (the + 1
                // keeps the last one). That gives 41 lines spanning the trace width, from y 120 to
                // 1100 times fdbs.
                for (int i = 0; i < 800 * fdbs + 1; i += 20 * fdbs)
                {
                    g.DrawLine(pen2, new Point(i + Jgkd, Zxzbds + 1130 * xp * fdbs), new Point(i + Jgkd, Zxzbds + fdbs * 980 + 1130 * xp * fdbs));
                }
                // Horizontal grid lines every 20 * fdbs over 980 * fdbs, 50 lines including both
                // ends.
                for (int i = 0; i < 980 * fdbs + 1; i += 20 * fdbs)
                {
                    g.DrawLine(pen2, new Point(Jgkd, i + Zxzbds + 1130 * xp * fdbs), new Point(fdbs * 800 + Jgkd, i + Zxzbds + 1130 * xp * fdbs));
                }

                // Mid-grey brush for the fine dot pattern. A new brush is made for each event
                // page.
                Brush bh = new SolidBrush(Color.FromArgb(103, 103, 103));

                // Dots every 4 * fdbs in both directions, 245 rows by 201 columns. Each dot is an
                // ellipse fdbs wide and 2 * fdbs tall. Grid and dots are painted after the traces,
                // so in GDI+ they land on top of the waveforms; moving this block before the lead
                // loops would reverse that.
                for (int i = 0; i < 980 * fdbs; i += 4 * fdbs)
                {
                    for (int j = 0; j < 804 * fdbs; j += 4 * fdbs)
                    {
                        g.FillEllipse(bh, j + Jgkd, i + Zxzbds + 1130 * xp * fdbs, fdbs, 2 * fdbs);
                    }
                }
            }

        }



    }
}
