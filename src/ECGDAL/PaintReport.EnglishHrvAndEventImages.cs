/*
 * Renders two fixed-layout report pages as bitmaps. The first is an English heart-rate-variability
 * page filled from r.dtxd and the first 26 entries of r.xlby. The second is a twelve-lead
 * event-strip page built from one entry of r.xdpd. Both methods create an 820 by 1140 unit bitmap
 * (times fdbs), take only the resolution from the passed Graphics, draw through a new Graphics
 * bound to that bitmap, and return the bitmap. Every coordinate and font size is a base value
 * multiplied by fdbs, so fdbs scales the whole page and keeps its proportions. Outlines and
 * waveforms use the class's pen field, which neither method changes.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using braderex.Model.ECG;

namespace braderex.ECGDAL
{
    public partial class PaintReport
    {
        /// <summary>
        /// 英文心率变异性报告
        /// </summary>
        public Image EN_XlbyImg(ReportModel r, EcgPatientModel p, string Header, Graphics g, int fdbs)
        {
            // Bitmap(width, height, Graphics) copies only the resolution of g. Here 205*4 = 820
            // and 285*4 = 1140, so with fdbs 2 the page is 1640 by 2280 pixels.
            Image bitmap = new Bitmap(205 * 4 * fdbs, 285 * 4 * fdbs, g);
            // g is replaced by a Graphics on the new bitmap, so nothing lands on the caller's
            // surface and every later call draws into the returned image.
            g = Graphics.FromImage(bitmap);
            // ADD_X and ADD_Y are unscaled base offsets; every use multiplies them by fdbs, so the
            // margin stays 20 by 50 units at any scale.
            int ADD_X = 20;
            int ADD_Y = 50;
            g.DrawString(string.Format("{0}", Header), new Font("宋体", 15 * fdbs), Brushes.Black, 250 * fdbs, 30 * fdbs);
            g.DrawString(string.Format("Multi lead synchronous long-term HOLTER dynamic ECG report"), new Font("宋体", 15 * fdbs), Brushes.Black, 140 * fdbs, 60 * fdbs);
            g.DrawString(string.Format("Name:{0}", r.dtxd.Xm), new Font("宋体", 11 * fdbs), Brushes.Black, ADD_X * fdbs, 60 * fdbs + ADD_Y * fdbs);
            // Turns a date written with 年, 月 and 日 into dash form, so YYYY年MM月DD日 becomes
            // YYYY-MM-DD. A value without those characters passes through unchanged, and a null
            // Jlrq would throw here.
            g.DrawString(string.Format("Date:{0}", r.dtxd.Jlrq.Replace("年", "-").Replace("月", "-").Replace("日", "")), new Font("宋体", 11 * fdbs), Brushes.Black, ADD_X * fdbs + 500 * fdbs, 60 * fdbs + ADD_Y * fdbs);
            // This rule at y 130 spans x 20 to 800 and is also the top edge of the box whose side
            // borders are drawn below.
            g.DrawLine(pen, new Point(ADD_X * fdbs, 80 * fdbs + ADD_Y * fdbs), new Point(780 * fdbs + ADD_X * fdbs, 80 * fdbs + ADD_Y * fdbs));
            g.DrawString(string.Format("Heart Rate Variability"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, ADD_X * fdbs + 10 * fdbs, 95 * fdbs + ADD_Y * fdbs);

            // Whole-recording summary values come straight from r.dtxd; string.Format prints a
            // null value as an empty string rather than throwing.
            g.DrawString(string.Format("SDNN：{0}", r.dtxd.Sdnn), new Font("宋体", 10 * fdbs), Brushes.Black, 10 * fdbs + ADD_X * fdbs, 125 * fdbs + ADD_Y * fdbs);
            g.DrawString(string.Format("SDANN index：{0}", r.dtxd.Sdannindex), new Font("宋体", 10 * fdbs), Brushes.Black, 240 * fdbs + ADD_X * fdbs, 125 * fdbs + ADD_Y * fdbs);
            g.DrawString(string.Format("SDNN index：{0}", r.dtxd.Sdnnindex), new Font("宋体", 10 * fdbs), Brushes.Black, 470 * fdbs + ADD_X * fdbs, 125 * fdbs + ADD_Y * fdbs);

            g.DrawString(string.Format("RMSSD：{0}", r.dtxd.Rmssd), new Font("宋体", 10 * fdbs), Brushes.Black, 10 * fdbs + ADD_X * fdbs, 150 * fdbs + ADD_Y * fdbs);

            g.DrawString(string.Format("PNN50：{0}", r.dtxd.Pnn50), new Font("宋体", 10 * fdbs), Brushes.Black, 240 * fdbs + ADD_X * fdbs, 150 * fdbs + ADD_Y * fdbs);

            // This is the left border of the box, running from 130 down to 688. The inner column
            // separators below start only at 178, the top of the table header, so the summary area
            // above stays undivided.
            g.DrawLine(pen, new Point(ADD_X * fdbs, 80 * fdbs + ADD_Y * fdbs), new Point(ADD_X * fdbs, ADD_Y * fdbs + 638 * fdbs));
            g.DrawString(string.Format("Time"), new Font("宋体", 10 * fdbs), Brushes.Black, ADD_X * fdbs + 10 * fdbs, 181 * fdbs + ADD_Y * fdbs);
            // Each header text starts 2 units right of its separator (68/70, 128/130 and so on).
            // The data loop reuses the same text offsets, so a moved column needs its separator,
            // header and data x changed together.
            g.DrawLine(pen, new Point(68 * fdbs + ADD_X * fdbs, 178 * fdbs + ADD_Y * fdbs), new Point(68 * fdbs + ADD_X * fdbs, ADD_Y * fdbs + 638 * fdbs));
            g.DrawString(string.Format("HR(bmp)"), new Font("宋体", 10 * fdbs), Brushes.Black, ADD_X * fdbs + 70 * fdbs, 181 * fdbs + ADD_Y * fdbs);
            g.DrawLine(pen, new Point(128 * fdbs + ADD_X * fdbs, 178 * fdbs + ADD_Y * fdbs), new Point(128 * fdbs + ADD_X * fdbs, ADD_Y * fdbs + 638 * fdbs));
            g.DrawString(string.Format("NN(ms)"), new Font("宋体", 10 * fdbs), Brushes.Black, ADD_X * fdbs + 130 * fdbs, 181 * fdbs + ADD_Y * fdbs);
            g.DrawLine(pen, new Point(188 * fdbs + ADD_X * fdbs, 178 * fdbs + ADD_Y * fdbs), new Point(188 * fdbs + ADD_X * fdbs, ADD_Y * fdbs + 638 * fdbs));
            g.DrawString(string.Format("SDNN(ms)"), new Font("宋体", 10 * fdbs), Brushes.Black, ADD_X * fdbs + 190 * fdbs, 181 * fdbs + ADD_Y * fdbs);
            g.DrawLine(pen, new Point(248 * fdbs + ADD_X * fdbs, 178 * fdbs + ADD_Y * fdbs), new Point(248 * fdbs + ADD_X * fdbs, ADD_Y * fdbs + 638 * fdbs));
            g.DrawString(string.Format("SDANN(ms)"), new Font("宋体", 10 * fdbs), Brushes.Black, ADD_X * fdbs + 250 * fdbs, 181 * fdbs + ADD_Y * fdbs);
            g.DrawLine(pen, new Point(318 * fdbs + ADD_X * fdbs, 178 * fdbs + ADD_Y * fdbs), new Point(318 * fdbs + ADD_X * fdbs, ADD_Y * fdbs + 638 * fdbs));
            g.DrawString(string.Format("RMSSD(ms)"), new Font("宋体", 10 * fdbs), Brushes.Black, ADD_X * fdbs + 320 * fdbs, 181 * fdbs + ADD_Y * fdbs);
            g.DrawLine(pen, new Point(388 * fdbs + ADD_X * fdbs, 178 * fdbs + ADD_Y * fdbs), new Point(388 * fdbs + ADD_X * fdbs, ADD_Y * fdbs + 638 * fdbs));
            g.DrawString(string.Format("SDNNindex(ms)"), new Font("宋体", 10 * fdbs), Brushes.Black, ADD_X * fdbs + 390 * fdbs, 181 * fdbs + ADD_Y * fdbs);
            g.DrawLine(pen, new Point(488 * fdbs + ADD_X * fdbs, 178 * fdbs + ADD_Y * fdbs), new Point(488 * fdbs + ADD_X * fdbs, ADD_Y * fdbs + 638 * fdbs));
            g.DrawString(string.Format("SDSD(ms)"), new Font("宋体", 10 * fdbs), Brushes.Black, ADD_X * fdbs + 490 * fdbs, 181 * fdbs + ADD_Y * fdbs);
            g.DrawLine(pen, new Point(558 * fdbs + ADD_X * fdbs, 178 * fdbs + ADD_Y * fdbs), new Point(558 * fdbs + ADD_X * fdbs, ADD_Y * fdbs + 638 * fdbs));
            g.DrawString(string.Format("NN50(个)"), new Font("宋体", 10 * fdbs), Brushes.Black, ADD_X * fdbs + 560 * fdbs, 181 * fdbs + ADD_Y * fdbs);
            g.DrawLine(pen, new Point(628 * fdbs + ADD_X * fdbs, 178 * fdbs + ADD_Y * fdbs), new Point(628 * fdbs + ADD_X * fdbs, ADD_Y * fdbs + 638 * fdbs));
            g.DrawString(string.Format("PNN50(50%)"), new Font("宋体", 10 * fdbs), Brushes.Black, ADD_X * fdbs + 630 * fdbs, 181 * fdbs + ADD_Y * fdbs);
            // This is the right border at x 800, matching the end of the horizontal rules.
            g.DrawLine(pen, new Point(780 * fdbs + ADD_X * fdbs, 80 * fdbs + ADD_Y * fdbs), new Point(780 * fdbs + ADD_X * fdbs, ADD_Y * fdbs + 638 * fdbs));
            // Draws 28 rules 17 units apart, from 178 to 178 + 27*17 = 637, just above where the
            // verticals end at 638. Rule 0 and rule 1 bound the header row, and the rest bound 26
            // data rows.
            for (int i = 0; i < 28; i++)
            {
                g.DrawLine(pen, new Point(ADD_X * fdbs, 178 * fdbs + ADD_Y * fdbs + i * 17 * fdbs), new Point(780 * fdbs + ADD_X * fdbs, 178 * fdbs + ADD_Y * fdbs + i * 17 * fdbs));
            }
            // This reads r.xlby[0] through r.xlby[25] unconditionally, so xlby must hold at least
            // 26 entries or indexing throws, and any later entries are not shown. Row i text sits
            // at 196 + 17*i, between rules i+1 and i+2; for example row 25 is at 621, between 620
            // and 637.
            for (int i = 0; i < 26; i++)
            {
                g.DrawString(string.Format("{0}", r.xlby[i].sj), new Font("宋体", 11 * fdbs), Brushes.Black, ADD_X * fdbs + 10 * fdbs, 196 * fdbs + ADD_Y * fdbs + i * 17 * fdbs);
                g.DrawString(string.Format("{0}", r.xlby[i].Hr), new Font("宋体", 11 * fdbs), Brushes.Black, ADD_X * fdbs + 70 * fdbs, 196 * fdbs + ADD_Y * fdbs + i * 17 * fdbs);
                g.DrawString(string.Format("{0}", r.xlby[i].Nn), new Font("宋体", 11 * fdbs), Brushes.Black, ADD_X * fdbs + 130 * fdbs, 196 * fdbs + ADD_Y * fdbs + i * 17 * fdbs);
                g.DrawString(string.Format("{0}", r.xlby[i].Sdnn), new Font("宋体", 11 * fdbs), Brushes.Black, ADD_X * fdbs + 190 * fdbs, 196 * fdbs + ADD_Y * fdbs + i * 17 * fdbs);
                g.DrawString(string.Format("{0}", r.xlby[i].Sdann), new Font("宋体", 11 * fdbs), Brushes.Black, ADD_X * fdbs + 250 * fdbs, 196 * fdbs + ADD_Y * fdbs + i * 17 * fdbs);
                g.DrawString(string.Format("{0}", r.xlby[i].Rmssd), new Font("宋体", 11 * fdbs), Brushes.Black, ADD_X * fdbs + 320 * fdbs, 196 * fdbs + ADD_Y * fdbs + i * 17 * fdbs);
                g.DrawString(string.Format("{0}", r.xlby[i].Sdnni), new Font("宋体", 11 * fdbs), Brushes.Black, ADD_X * fdbs + 390 * fdbs, 196 * fdbs + ADD_Y * fdbs + i * 17 * fdbs);
                g.DrawString(string.Format("{0}", r.xlby[i].Sdsd), new Font("宋体", 11 * fdbs), Brushes.Black, ADD_X * fdbs + 490 * fdbs, 196 * fdbs + ADD_Y * fdbs + i * 17 * fdbs);
                g.DrawString(string.Format("{0}", r.xlby[i].Nn50), new Font("宋体", 11 * fdbs), Brushes.Black, ADD_X * fdbs + 560 * fdbs, 196 * fdbs + ADD_Y * fdbs + i * 17 * fdbs);
                g.DrawString(string.Format("{0}", r.xlby[i].Pnn50), new Font("宋体", 11 * fdbs), Brushes.Black, ADD_X * fdbs + 630 * fdbs, 196 * fdbs + ADD_Y * fdbs + i * 17 * fdbs);
            }
            // The glossary lines step down 20 units each, from 660 to 920. Continuation lines add
            // leading spaces so their text lines up under the term above.
            g.DrawString(string.Format("Commentary:HR:Heart rate of normal heart beat."), new Font("宋体", 10 * fdbs), Brushes.Black, ADD_X * fdbs + 10 * fdbs, 660 * fdbs + ADD_Y * fdbs);
            g.DrawString(string.Format("NN:RR interval of normal heart beat."), new Font("宋体", 10 * fdbs), Brushes.Black, ADD_X * fdbs + 50 * fdbs, 680 * fdbs + ADD_Y * fdbs);
            g.DrawString(string.Format("SDNN:Standard deviation of all normal sinus beat intervals (NN)."), new Font("宋体", 10 * fdbs), Brushes.Black, ADD_X * fdbs + 50 * fdbs, 700 * fdbs + ADD_Y * fdbs);
            g.DrawString(string.Format("SDANN:The whole process is divided into continuous time periods according to five minutes, and the"), new Font("宋体", 10 * fdbs), Brushes.Black, ADD_X * fdbs + 50 * fdbs, 720 * fdbs + ADD_Y * fdbs);
            g.DrawString(string.Format("      standard deviation of the average value of each time period."), new Font("宋体", 10 * fdbs), Brushes.Black, ADD_X * fdbs + 85 * fdbs, 740 * fdbs + ADD_Y * fdbs);
            g.DrawString(string.Format("      Reference values for ages 20 to 49:40-240(ms);Reference values for ages 50 to 69:40-185(ms)."), new Font("宋体", 10 * fdbs), Brushes.Black, ADD_X * fdbs + 50 * fdbs, 760 * fdbs + ADD_Y * fdbs);
            g.DrawString(string.Format("RMSSD:Root mean square value of NN interval difference in the whole process."), new Font("宋体", 10 * fdbs), Brushes.Black, ADD_X * fdbs + 50 * fdbs, 780 * fdbs + ADD_Y * fdbs);
            g.DrawString(string.Format("      Reference values for ages 20 to 49:9-92(ms);Reference values for ages 50 to 69:8.4-104(ms)."), new Font("宋体", 10 * fdbs), Brushes.Black, ADD_X * fdbs + 50 * fdbs, 800 * fdbs + ADD_Y * fdbs);
            g.DrawString(string.Format("SDNN index:Mean value of standard deviation of NN interval every 5 minutes in the whole process."), new Font("宋体", 10 * fdbs), Brushes.Black, ADD_X * fdbs + 50 * fdbs, 820 * fdbs + ADD_Y * fdbs);
            g.DrawString(string.Format("SDSD:Standard deviation of all adjacent NN interval differences."), new Font("宋体", 10 * fdbs), Brushes.Black, ADD_X * fdbs + 50 * fdbs, 840 * fdbs + ADD_Y * fdbs);
            g.DrawString(string.Format("NN50:Number of beats with difference between adjacent NN intervals greater than 50ms."), new Font("宋体", 10 * fdbs), Brushes.Black, ADD_X * fdbs + 50 * fdbs, 860 * fdbs + ADD_Y * fdbs);
            g.DrawString(string.Format("     Reference values for ages 20 to 49:1-159;Reference values for ages 50 to 69:1-108."), new Font("宋体", 10 * fdbs), Brushes.Black, ADD_X * fdbs + 50 * fdbs, 880 * fdbs + ADD_Y * fdbs);
            g.DrawString(string.Format("PNN50:Percentage of NN50 and total NN intervals."), new Font("宋体", 10 * fdbs), Brushes.Black, ADD_X * fdbs + 50 * fdbs, 900 * fdbs + ADD_Y * fdbs);
            g.DrawString(string.Format("      Reference values for ages 20 to 49:0.21-54(%);Reference values for ages 50 to 69:0.23-36（%）."), new Font("宋体", 10 * fdbs), Brushes.Black, ADD_X * fdbs + 50 * fdbs, 920 * fdbs + ADD_Y * fdbs);


            // The footer rule at 1100 and its label at 1105 lie inside the 1140-unit page height.
            g.DrawLine(pen, new Point(ADD_X * fdbs, 1050 * fdbs + ADD_Y * fdbs), new Point(780 * fdbs + ADD_X * fdbs, 1050 * fdbs + ADD_Y * fdbs));
            g.DrawString(string.Format("HRV Analysis"), new Font("宋体", 10 * fdbs), Brushes.Black, ADD_X * fdbs, 1055 * fdbs + ADD_Y * fdbs);
            g.DrawImage(bitmap, 0, 0, 0, 0);
            // The bitmap is returned as Image, and the caller owns it from here.
            return bitmap;
        }

        /// <summary>
        /// This draws one event-strip page for entry n of r.xdpd and labels it page n + 1. Each
        /// lead is drawn as 800 consecutive samples, one pixel per sample times fdbs, starting at
        /// X, with its baseline at a fixed height on the page, beside its label.
        /// </summary>
        public Image XdpdImg(ReportModel r, EcgPatientModel p, string Header, Graphics g, int fdbs, int n)
        {
            // This uses the same page size and resolution rule as the English page: 820 by 1140
            // units times fdbs.
            Image bitmap = new Bitmap(205 * 4 * fdbs, 285 * 4 * fdbs, g);
            g = Graphics.FromImage(bitmap);
            // Unlike EN_XlbyImg, these offsets are already multiplied by fdbs, so later uses add
            // them without scaling again.
            int X_Add = 5 * fdbs;
            int Y_Add = 50 * fdbs;

            // X and Y are the top-left corner of the grid area. X is also the x of sample 0 for
            // every lead, so trace columns line up with the grid.
            int X = 5 * fdbs;
            int Y = 120 * fdbs;
            // Only indices 0 to 799 are written. Each lead overwrites them, and pointLst[i - 1] is
            // always set earlier in the same loop, so every segment joins two samples of the same
            // lead.
            Point[] pointLst = new Point[800 * 12];

            // Collapsing @@ to @ before splitting drops the empty field between doubled
            // separators, so a@@b gives two fields, not three. A run of three separators still
            // leaves one empty field. Fields 0 to 11 are used as leads I, II, III, AVF, AVL, AVR
            // and V1 to V6 in that order, and fewer than 12 fields throws.
            string[] strArr = r.xdpd[n].HolterData.Replace("@@", "@").Split('@');

            string[] q = strArr[0].Split(';');
            // Each lead field must hold at least 800 samples separated by ';'. int.Parse throws on
            // a blank, decimal or out-of-range entry, and samples past the 800th are ignored.
            for (int i = 0; i < 800; i++)
            {
                pointLst[i] = new Point(i * fdbs + X, 126 * fdbs - int.Parse(q[i]) / 2 * fdbs);
                // The first sample has no earlier point to join, so it only records the start and
                // places the lead label; continue skips the line draw.
                if (i == 0)
                {
                    g.DrawString(string.Format("I"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, X, fdbs * 140);
                    continue;
                }
                g.DrawLine(pen, pointLst[i - 1], pointLst[i]);
            }
            // From here on every lead computes fdbs * sample / 2, scaling before halving. With
            // fdbs 2, a sample of 7 sits 7 pixels above its baseline, where lead I's formula would
            // place it 6 above.
            string[] w1 = strArr[1].Split(';');
            for (int i = 0; i < 800; i++)
            {
                // Lead baselines sit at 206, 286, 396, 476, and so on. Each label's y is
                // set separately, so moving a trace does not move its label.
                pointLst[i] = new Point(fdbs * i + X, 206 * fdbs - fdbs * int.Parse(w1[i]) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("II"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, X, fdbs * 221);
                    continue;
                }
                g.DrawLine(pen, pointLst[i - 1], pointLst[i]);
            }
            string[] w2 = strArr[2].Split(';');
            for (int i = 0; i < 800; i++)
            {
                pointLst[i] = new Point(fdbs * i + X, fdbs * 286 - fdbs * int.Parse(w2[i]) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("III"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, X, fdbs * 302);
                    continue;
                }
                g.DrawLine(pen, pointLst[i - 1], pointLst[i]);
            }
            string[] w3 = strArr[3].Split(';');
            for (int i = 0; i < 800; i++)
            {
                pointLst[i] = new Point(fdbs * i + X, fdbs * 396 - fdbs * int.Parse(w3[i]) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("AVF"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, X, fdbs * 383);
                    continue;
                }
                g.DrawLine(pen, pointLst[i - 1], pointLst[i]);
            }
            string[] w4 = strArr[4].Split(';');
            for (int i = 0; i < 800; i++)
            {
                pointLst[i] = new Point(fdbs * i + X, fdbs * 476 - fdbs * int.Parse(w4[i]) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("AVL"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, X, fdbs * 464);
                    continue;
                }
                g.DrawLine(pen, pointLst[i - 1], pointLst[i]);
            }
            string[] w5 = strArr[5].Split(';');
            for (int i = 0; i < 800; i++)
            {
                pointLst[i] = new Point(fdbs * i + X, fdbs * 556 - fdbs * int.Parse(w5[i]) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("AVR"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, X, fdbs * 545);
                    continue;
                }
                g.DrawLine(pen, pointLst[i - 1], pointLst[i]);
            }
            string[] w6 = strArr[6].Split(';');
            for (int i = 0; i < 800; i++)
            {
                pointLst[i] = new Point(fdbs * i + X, fdbs * 606 - fdbs * int.Parse(w6[i]) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("V1"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, X, fdbs * 626);
                    continue;
                }
                g.DrawLine(pen, pointLst[i - 1], pointLst[i]);
            }
            string[] w7 = strArr[7].Split(';');
            for (int i = 0; i < 800; i++)
            {
                pointLst[i] = new Point(fdbs * i + X, fdbs * 686 - fdbs * int.Parse(w7[i]) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("V2"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, X, fdbs * 707);
                    continue;
                }
                g.DrawLine(pen, pointLst[i - 1], pointLst[i]);
            }
            string[] w8 = strArr[8].Split(';');
            for (int i = 0; i < 800; i++)
            {
                pointLst[i] = new Point(fdbs * i + X, fdbs * 776 - fdbs * int.Parse(w8[i]) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("V3"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, X, fdbs * 788);
                    continue;
                }
                g.DrawLine(pen, pointLst[i - 1], pointLst[i]);
            }
            string[] w9 = strArr[9].Split(';');
            for (int i = 0; i < 800; i++)
            {
                pointLst[i] = new Point(fdbs * i + X, fdbs * 866 - fdbs * int.Parse(w9[i]) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("V4"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, X, fdbs * 869);
                    continue;
                }
                g.DrawLine(pen, pointLst[i - 1], pointLst[i]);
            }
            string[] w10 = strArr[10].Split(';');
            for (int i = 0; i < 800; i++)
            {
                pointLst[i] = new Point(fdbs * i + X, fdbs * 946 - fdbs * int.Parse(w10[i]) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("V5"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, X, fdbs * 950);
                    continue;
                }
                g.DrawLine(pen, pointLst[i - 1], pointLst[i]);
            }
            string[] w11 = strArr[11].Split(';');
            for (int i = 0; i < 800; i++)
            {
                // The V6 baseline at 1026 is 74 units above the grid bottom at 1100, so at fdbs 1
                // samples below -148 fall under the grid, and below -228 they fall off the
                // 1140-unit page.
                pointLst[i] = new Point(fdbs * i + X, fdbs * 1026 - fdbs * int.Parse(w11[i]) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("V6"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, X, fdbs * 1031);
                    continue;
                }
                g.DrawLine(pen, pointLst[i - 1], pointLst[i]);
            }
            // This dotted pen is one pixel wide and is not scaled by fdbs, so grid lines stay thin
            // at any scale.
            var p1 = new Pen(Color.Black, 1);
            p1.DashStyle = DashStyle.Dot;
            g.DrawString(string.Format("{0}", Header), new Font("宋体", fdbs * (15)), Brushes.Black, fdbs * 300, fdbs * 30);
            // This uses string.Format with "{0}", so braces in zdmc cannot break formatting.
            g.DrawString(string.Format("事件描述：{0}", r.xdpd[n].zdmc), new Font("宋体", fdbs * 11), Brushes.Black, X_Add + fdbs * 500, fdbs * 100);
            g.DrawString(string.Format("多导联同步长程HOLTER心电事件片段图"), new Font("宋体", fdbs * (15)), Brushes.Black, fdbs * 205, fdbs * 60);
            g.DrawString(string.Format("姓名：{0}", p.Name), new Font("宋体", fdbs * (12)), Brushes.Black, X_Add, fdbs * 100);
            // bxqd / 100 is used as a seconds offset from p.StartTime. If bxqd is an integer type,
            // the remainder is dropped before conversion; for example 12345 becomes 123 seconds.
            g.DrawString(string.Format("{0}", p.StartTime.AddSeconds(Convert.ToDouble(r.xdpd[n].bxqd / 100)).ToString("yyyy年MM月dd日HH时mm分ss秒")), new Font("宋体", fdbs * (11)), Brushes.Black, X_Add + fdbs * 200, fdbs * 100);
            g.DrawString(string.Format("1mv=10mm(1:1)"), new Font("宋体", fdbs * (10)), Brushes.Black, X_Add, fdbs * 120);
            // The page number is n + 1, so entry 0 is labelled page 1. The y value 1055*fdbs +
            // Y_Add gives 1105 units, the same footer height as the English page.
            g.DrawString(string.Format("第{0}页", n + 1), new Font("宋体", fdbs * (12)), Brushes.Black, X_Add + fdbs * (750), fdbs * (1055) + Y_Add);
            g.DrawString(string.Format("{0}", "心电事件片段图"), new Font("宋体", fdbs * (10)), Brushes.Black, X_Add, fdbs * (1055) + Y_Add);

            // Draws vertical dotted lines every 20 units from X to X + 800, 41 in all, spanning y
            // 120 to 1100. Because the grid is drawn after the traces, it paints over waveform
            // pixels, and moving this block before the traces would put the traces on top.
            for (int i = 0; i <= 800 * fdbs + 1; i += 20 * fdbs)
            {
                g.DrawLine(p1, new Point(i + X, Y), new Point(i + X, Y + fdbs * 980));
            }

            // Draws horizontal dotted lines every 20 units from 120 to 1100, 50 in all. The +1 in
            // the bound has no effect, because the last step lands exactly on 980*fdbs.
            for (int i = 0; i <= 980 * fdbs + 1; i += 20 * fdbs)
            {
                g.DrawLine(p1, new Point(X, i + Y), new Point(fdbs * 800 + X, i + Y));
            }

            // Fills gray dots every 4 units: rows 0 to 976 (245 rows) and columns 0 to 800 (201
            // columns). Each dot is fdbs across, and every fifth dot in each direction falls on a
            // dotted grid line.
            Brush brush = new SolidBrush(Color.FromArgb(103, 103, 103));
            for (int i = 0; i < 980 * fdbs; i += 4 * fdbs)
                for (int j = 0; j < 804 * fdbs; j += 4 * fdbs)
                {
                    g.FillEllipse(brush, j + X, i + Y, fdbs, fdbs);
                }

            g.DrawImage(bitmap, 0, 0, 0, 0);
            // The caller receives and owns the event-strip bitmap.
            return bitmap;
        }
    }
}
