/*
 * Draws one printed twelve-lead ECG page onto a supplied Graphics. There are two page types, an
 * English event page and an ST-T reference page, and they share the same layout. Each method reads
 * 800 integer samples per lead and maps them to points around a fixed baseline per lead. It joins
 * consecutive points with pen, then writes the header text and lays a dotted grid and a dot
 * pattern over the traces. fdbs scales every coordinate and font size, and n picks both the source
 * record(s) and the printed page number.
 */
using System;
using braderex.Model.ECG;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace braderex.ECGDAL
{
    public partial class PaintReport
    {
        
        /// <summary>
        /// Renders page n+1 from the single event record r.xdpd[n], which holds all twelve leads. p
        /// supplies the name and recording start time, and Header becomes the top title. The record
        /// must hold at least twelve '@'-separated segments, each with at least 800 ';'-separated
        /// integers. Otherwise indexing or Convert.ToInt32 throws partway through, leaving a partly
        /// drawn page with no text or grid.
        /// </summary>
        public void EN_PrintXdpd(braderex.Model.ECG.ReportModel r, EcgPatientModel p, string Header, System.Drawing.Graphics g, int fdbs, int n)
        {
            // All layout values are base units times fdbs; left is the left x offset and gridTop
            // is the top of the grid. With fdbs 2, the grid spans 1600 by 1960 pixels starting at
            // (10, 240).
            int textLeft = 5 * fdbs;
            // footer pushes the page number and the bottom label 50 base units below y 1055, so
            // both sit at 1105*fdbs, which is y 2210 at fdbs 2.
            int footer = 50 * fdbs;
            int left = 5 * fdbs;
            int gridTop = 120 * fdbs;

            // Points is reused for every lead. Each loop overwrites indices 0 to 799 and reads
            // only the pair at i-1 and i, so no lead depends on another lead's values.
            System.Drawing.Point[] Points = new System.Drawing.Point[9600];

            // Replace turns each pair of '@' into one, so doubled separators do not produce empty
            // segments. It makes a single pass, so a run of three still leaves one empty entry.
            // Segment k (0 to 11) feeds the k-th lead drawn below.
            string[] xdpdData = r.xdpd[n].HolterData.Replace("@@","@").Split('@');

            #region "line1"
            // x advances one base unit per sample, so 800 samples span 799*fdbs. At fdbs 2 the
            // trace runs from x 10 to x 1608, just inside the grid's right edge at 1610.
            string[] line1 = xdpdData[0].Split(';');
            for (int i = 0; i < 800; i++)
            {
                // The sample is halved before it is scaled, so integer division truncates first: a
                // sample of 7 with fdbs 2 moves the point up 6 units. Positive samples rise from a
                // baseline at 126*fdbs.
                Points[i] = new System.Drawing.Point(i * fdbs + left, (126 * fdbs) - (Convert.ToInt32(line1[i]) / 2 * fdbs));
                // The first sample only places the lead label; lines start at i 1, so 800 samples
                // give 799 segments.
                if (i == 0)
                {
                    // The label's top is 140 scaled by fdbs: y 140 at fdbs 1 and y 280 at fdbs 2.
                    g.DrawString(string.Format("I"), new System.Drawing.Font("宋体", 12 * fdbs, FontStyle.Bold), System.Drawing.Brushes.Black, left, 140 * fdbs);
                }
                else
                {
                    g.DrawLine(pen, Points[i - 1], Points[i]);
                }
            }
            #endregion

            #region "line2"
            string[] line2 = xdpdData[1].Split(';');
            for (int i = 0; i < 800; i++)
            {
                // Here the sample is multiplied by fdbs before halving, so a sample of 7 with fdbs
                // 2 rises 7 units, not 6 as in lead I. Leads II to V6 all use this order, each
                // around its own baseline, here 206*fdbs.
                Points[i] = new Point(fdbs * i + left, (206 * fdbs) - (fdbs * Convert.ToInt32(line2[i])) / 2);
                if (i == 0)
                {
                    // Each label's y is a fixed base value per lead. II at 221 sits below its
                    // baseline of 206, as do I, III and V1 to V6.
                    g.DrawString(string.Format("II"), new System.Drawing.Font("宋体", 12 * fdbs, FontStyle.Bold), System.Drawing.Brushes.Black, left, 221 * fdbs);
                }
                else
                {
                    g.DrawLine(pen, Points[i - 1], Points[i]);
                }
            }

            #endregion

            #region "line3"
            string[] line3 = xdpdData[2].Split(';');
            for (int i = 0; i < 800; i++)
            {
                Points[i] = new Point(fdbs * i + left, 286 * fdbs - (fdbs * Convert.ToInt32(line3[i])) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("III"), new System.Drawing.Font("宋体", 12 * fdbs, FontStyle.Bold), System.Drawing.Brushes.Black, left, 302 * fdbs);
                }
                else
                {
                    g.DrawLine(pen, Points[i - 1], Points[i]);
                }
            }
            #endregion

            #region "line4"
            string[] line4 = xdpdData[3].Split(';');
            for (int i = 0; i < 800; i++)
            {
                // Most neighbouring baselines are 80 base units apart. The gap from III (286) to
                // AVF (396) is 110, from AVR (556) to V1 (606) only 50, and from V2 to V3 and V3
                // to V4 it is 90.
                Points[i] = new Point(fdbs * i + left, 396 * fdbs - (fdbs * Convert.ToInt32(line4[i])) / 2);
                if (i == 0)
                {
                    // AVF's label at 383 sits above its baseline of 396, and AVL (464 vs 476) and
                    // AVR (545 vs 556) do the same.
                    g.DrawString(string.Format("AVF"), new System.Drawing.Font("宋体", 12 * fdbs, FontStyle.Bold), System.Drawing.Brushes.Black, left, 383 * fdbs);
                }
                else
                {
                    g.DrawLine(pen, Points[i - 1], Points[i]);
                }
            }
            #endregion

            #region "line5"
            string[] line5 = xdpdData[4].Split(';');
            for (int i = 0; i < 800; i++)
            {
                Points[i] = new Point(fdbs * i + left, 476 * fdbs - (fdbs * Convert.ToInt32(line5[i])) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("AVL"), new System.Drawing.Font("宋体", 12 * fdbs, FontStyle.Bold), System.Drawing.Brushes.Black, left, 464 * fdbs);
                }
                else
                {
                    g.DrawLine(pen, Points[i - 1], Points[i]);
                }
            }
            #endregion

            #region "line6"
            string[] line6 = xdpdData[5].Split(';');
            for (int i = 0; i < 800; i++)
            {
                Points[i] = new Point(fdbs * i + left, 556 * fdbs - (fdbs * Convert.ToInt32(line6[i])) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("AVR"), new System.Drawing.Font("宋体", 12 * fdbs, FontStyle.Bold), System.Drawing.Brushes.Black, left, 545 * fdbs);
                }
                else
                {
                    g.DrawLine(pen, Points[i - 1], Points[i]);
                }
            }
            #endregion

            #region "line7"
            string[] line7 = xdpdData[6].Split(';');
            for (int i = 0; i < 800; i++)
            {
                // With only 50 units between the AVR and V1 baselines, at fdbs 1 an AVR sample of
                // -50 drops to y 581 and a V1 sample of 50 rises to y 581, so the two traces meet.
                Points[i] = new Point(fdbs * i + left, 606 * fdbs - (fdbs * Convert.ToInt32(line7[i])) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("V1"), new System.Drawing.Font("宋体", 12 * fdbs, FontStyle.Bold), System.Drawing.Brushes.Black, left, 626 * fdbs);
                }
                else
                {
                    g.DrawLine(pen, Points[i - 1], Points[i]);
                }
            }
            #endregion

            #region "line8"
            string[] line8 = xdpdData[7].Split(';');
            for (int i = 0; i < 800; i++)
            {
                Points[i] = new Point(fdbs * i + left, 686 * fdbs - (fdbs * Convert.ToInt32(line8[i])) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("V2"), new System.Drawing.Font("宋体", 12 * fdbs, FontStyle.Bold), System.Drawing.Brushes.Black, left, 707 * fdbs);
                }
                else
                {
                    g.DrawLine(pen, Points[i - 1], Points[i]);
                }
            }
            #endregion

            #region "line9"
            string[] line9 = xdpdData[8].Split(';');
            for (int i = 0; i < 800; i++)
            {
                Points[i] = new Point(fdbs * i + left, 776 * fdbs - (fdbs * Convert.ToInt32(line9[i])) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("V3"), new System.Drawing.Font("宋体", 12 * fdbs, FontStyle.Bold), System.Drawing.Brushes.Black, left, 788 * fdbs);
                }
                else
                {
                    g.DrawLine(pen, Points[i - 1], Points[i]);
                }
            }
            #endregion

            #region "line10"
            string[] line10 = xdpdData[9].Split(';');
            for (int i = 0; i < 800; i++)
            {
                Points[i] = new Point(fdbs * i + left, 866 * fdbs - (fdbs * Convert.ToInt32(line10[i])) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("V4"), new System.Drawing.Font("宋体", 12 * fdbs, FontStyle.Bold), System.Drawing.Brushes.Black, left, 869 * fdbs);
                }
                else
                {
                    g.DrawLine(pen, Points[i - 1], Points[i]);
                }
            }
            #endregion

            #region "line11"
            string[] line11 = xdpdData[10].Split(';');
            for (int i = 0; i < 800; i++)
            {
                Points[i] = new Point(fdbs * i + left, 946 * fdbs - (fdbs * Convert.ToInt32(line11[i])) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("V5"), new System.Drawing.Font("宋体", 12 * fdbs, FontStyle.Bold), System.Drawing.Brushes.Black, left, 950 * fdbs);
                }
                else
                {
                    g.DrawLine(pen, Points[i - 1], Points[i]);
                }
            }
            #endregion

            #region "line12"
            string[] line12 = xdpdData[11].Split(';');
            for (int i = 0; i < 800; i++)
            {
                Points[i] = new Point(fdbs * i + left, 1026 * fdbs - (fdbs * Convert.ToInt32(line12[i])) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("V6"), new System.Drawing.Font("宋体", 12 * fdbs, FontStyle.Bold), System.Drawing.Brushes.Black, left, 1031 * fdbs);
                }
                else
                {
                    g.DrawLine(pen, Points[i - 1], Points[i]);
                }
            }
            #endregion

            // pen2 is one unit wide whatever fdbs is, so grid lines stay thin while traces and
            // text grow with the scale.
            Pen pen2 = new Pen(Color.Black, 1);
            pen2.DashStyle = DashStyle.Dot;

            // All header text lies above 120*fdbs except the scale note, which is drawn at gridTop
            // itself, and the two footer strings below the grid.
            g.DrawString(Header, new System.Drawing.Font("宋体", 15 * fdbs), System.Drawing.Brushes.Black, 250 * fdbs, 30 * fdbs);
            g.DrawString("Multi lead synchronous long-term HOLTER dynamic ECG report", new System.Drawing.Font("宋体", 15 * fdbs), System.Drawing.Brushes.Black, 140 * fdbs, 60 * fdbs);
            g.DrawString("Name" + p.Name, new System.Drawing.Font("宋体", 12 * fdbs), System.Drawing.Brushes.Black, left, 100 * fdbs);
            g.DrawString("Date:" + p.StartTime.AddSeconds(Convert.ToDouble(r.xdpd[n].bxqd / 100)).ToString(), new System.Drawing.Font("宋体", 11 * fdbs), System.Drawing.Brushes.Black, textLeft + 150 * fdbs, 100 * fdbs);
            g.DrawString(string.Format("Events:{0}", r.xdpd[n].zdmc), new System.Drawing.Font("宋体", 11 * fdbs), System.Drawing.Brushes.Black, textLeft + 400 * fdbs, 100 * fdbs);
            g.DrawString(string.Format("1mv=10mm(1:1)"), new System.Drawing.Font("宋体", 10 * fdbs), System.Drawing.Brushes.Black, left, 120 * fdbs);
            // The zero-based n prints as page 1 upward.
            g.DrawString(string.Format("Page{0}", n + 1), new System.Drawing.Font("宋体", 12 * fdbs), System.Drawing.Brushes.Black, left + 750 * fdbs, 1055 * fdbs + footer);
            g.DrawString(string.Format("{0}", "Events"), new System.Drawing.Font("宋体", 10 * fdbs), System.Drawing.Brushes.Black, textLeft, 1055 * fdbs + footer);

            //画网格
            for (int i = 0; i < 800 * fdbs + 1; i = i + (20 * fdbs))
            {
                // The bound 800*fdbs + 1 includes i = 800*fdbs, so 41 vertical lines are drawn 20
                // base units apart, the last on the right edge. At fdbs 2 they run from x 10 to x
                // 1610.
                g.DrawLine(pen2, new System.Drawing.Point(i + left, gridTop), new System.Drawing.Point(i + left, gridTop + fdbs * 980));
            }
            for (int i = 0; i < 980 * fdbs + 1; i = i + (20 * fdbs))
            {
                // The same inclusive bound gives 50 horizontal lines from gridTop down to gridTop
                // + 980*fdbs, the last one closing the bottom edge.
                g.DrawLine(pen2, new System.Drawing.Point(left, i + gridTop), new System.Drawing.Point(fdbs * 800 + left, i + gridTop));
            }
            //point
            SolidBrush brush = new SolidBrush(Color.FromArgb(103, 103, 103));
            // Dots come every 4 base units, five per grid square. Rows stop before 980*fdbs,
            // giving 245 rows and none on the bottom line. Columns reach j = 800*fdbs, giving 201
            // columns with the last on the right edge. Grid and dots are drawn after the traces,
            // so they paint over them.
            for (int i = 0; i < 980 * fdbs; i = i + (4 * fdbs))
            {
                for (int j = 0; j < 804 * fdbs; j = j + (4 * fdbs))
                {
                    // Each dot is an ellipse fdbs wide and 2*fdbs tall whose bounding box starts
                    // at the lattice point, so it hangs right of and below that point.
                    g.FillEllipse(brush, j + left, i + gridTop, fdbs, 2 * fdbs);

                }
            }
        }

        /// <summary>
        /// Renders ST-T page n+1 from twelve consecutive records of r.xdccpd, taking lead k from
        /// index n*12 + k; page n = 2 reads records 24 to 35. Each record's HolterData is one
        /// ';'-separated list of at least 800 integers, with no '@' splitting. r.xdccpd must hold
        /// at least n*12 + 12 entries.
        /// </summary>
        public void PrintXdccpd(braderex.Model.ECG.ReportModel r, EcgPatientModel p, string Header, System.Drawing.Graphics g, int fdbs, int n)
        {
            int footer = 50 * fdbs;
            int left = 5 * fdbs;
            int gridTop = 120 * fdbs;

            Point[] Points = new Point[9600];

            string[] xdccpdData = r.xdccpd[n * 12].HolterData.Split(';');


            #region "line1"
            string[] line1 = xdccpdData;
            for (int i = 0; i < 800; i++)
            {
                Points[i] = new Point(i * fdbs + left, (126 * fdbs) - (Convert.ToInt32(line1[i]) / 2 * fdbs));
                if (i == 0)
                {
                    g.DrawString(string.Format("I"), new System.Drawing.Font("宋体", 12 * fdbs, FontStyle.Bold), System.Drawing.Brushes.Black, left, 140 * fdbs);
                }
                else
                {
                    g.DrawLine(pen, Points[i - 1], Points[i]);
                }
            }
            #endregion

            #region "line2"
            // Each lead reads its own record, so a short HolterData in any one of the twelve
            // records stops the page at that lead.
            string[] line2 = r.xdccpd[n * 12 + 1].HolterData.Split(';');
            for (int i = 0; i < 800; i++)
            {
                Points[i] = new Point(fdbs * i + left, (206 * fdbs) - (fdbs * Convert.ToInt32(line2[i])) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("II"), new System.Drawing.Font("宋体", 12 * fdbs, FontStyle.Bold), System.Drawing.Brushes.Black, left, 221 * fdbs);
                }
                else
                {
                    g.DrawLine(pen, Points[i - 1], Points[i]);
                }
            }
            #endregion

            #region "line3"
            string[] line3 = r.xdccpd[n * 12 + 2].HolterData.Split(';');
            for (int i = 0; i < 800; i++)
            {
                Points[i] = new Point(fdbs * i + left, 286 * fdbs - (fdbs * Convert.ToInt32(line3[i])) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("III"), new System.Drawing.Font("宋体", 12 * fdbs, FontStyle.Bold), System.Drawing.Brushes.Black, left, 302 * fdbs);
                }
                else
                {
                    g.DrawLine(pen, Points[i - 1], Points[i]);
                }
            }
            #endregion

            #region "line4"
            string[] line4 = r.xdccpd[n * 12 + 3].HolterData.Split(';');
            for (int i = 0; i < 800; i++)
            {
                Points[i] = new Point(fdbs * i + left, 396 * fdbs - (fdbs * Convert.ToInt32(line4[i])) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("AVF"), new System.Drawing.Font("宋体", 12 * fdbs, FontStyle.Bold), System.Drawing.Brushes.Black, left, 383 * fdbs);
                }
                else
                {
                    g.DrawLine(pen, Points[i - 1], Points[i]);
                }
            }
            #endregion

            #region "line5"
            string[] line5 = r.xdccpd[n * 12 + 4].HolterData.Split(';');
            for (int i = 0; i < 800; i++)
            {
                Points[i] = new Point(fdbs * i + left, 476 * fdbs - (fdbs * Convert.ToInt32(line5[i])) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("AVL"), new System.Drawing.Font("宋体", 12 * fdbs, FontStyle.Bold), System.Drawing.Brushes.Black, left, 464 * fdbs);
                }
                else
                {
                    g.DrawLine(pen, Points[i - 1], Points[i]);
                }
            }
            #endregion

            #region "line6"
            string[] line6 = r.xdccpd[n * 12 + 5].HolterData.Split(';');
            for (int i = 0; i < 800; i++)
            {
                Points[i] = new Point(fdbs * i + left, 556 * fdbs - (fdbs * Convert.ToInt32(line6[i])) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("AVR"), new System.Drawing.Font("宋体", 12 * fdbs, FontStyle.Bold), System.Drawing.Brushes.Black, left, 545 * fdbs);
                }
                else
                {
                    g.DrawLine(pen, Points[i - 1], Points[i]);
                }
            }
            #endregion

            #region "line7"
            string[] line7 = r.xdccpd[n * 12 + 6].HolterData.Split(';');
            for (int i = 0; i < 800; i++)
            {
                Points[i] = new Point(fdbs * i + left, 606 * fdbs - (fdbs * Convert.ToInt32(line7[i])) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("V1"), new System.Drawing.Font("宋体", 12 * fdbs, FontStyle.Bold), System.Drawing.Brushes.Black, left, 626 * fdbs);
                }
                else
                {
                    g.DrawLine(pen, Points[i - 1], Points[i]);
                }
            }
            #endregion

            #region "line8"
            string[] line8 = r.xdccpd[n * 12 + 7].HolterData.Split(';');
            for (int i = 0; i < 800; i++)
            {
                Points[i] = new Point(fdbs * i + left, 686 * fdbs - (fdbs * Convert.ToInt32(line8[i])) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("V2"), new System.Drawing.Font("宋体", 12 * fdbs, FontStyle.Bold), System.Drawing.Brushes.Black, left, 707 * fdbs);
                }
                else
                {
                    g.DrawLine(pen, Points[i - 1], Points[i]);
                }
            }
            #endregion

            #region "line9"
            string[] line9 = r.xdccpd[n * 12 + 8].HolterData.Split(';');
            for (int i = 0; i < 800; i++)
            {
                Points[i] = new Point(fdbs * i + left, 776 * fdbs - (fdbs * Convert.ToInt32(line9[i])) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("V3"), new System.Drawing.Font("宋体", 12 * fdbs, FontStyle.Bold), System.Drawing.Brushes.Black, left, 788 * fdbs);
                }
                else
                {
                    g.DrawLine(pen, Points[i - 1], Points[i]);
                }
            }
            #endregion

            #region "line10"
            string[] line10 = r.xdccpd[n * 12 + 9].HolterData.Split(';');
            for (int i = 0; i < 800; i++)
            {
                Points[i] = new Point(fdbs * i + left, 866 * fdbs - (fdbs * Convert.ToInt32(line10[i])) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("V4"), new System.Drawing.Font("宋体", 12 * fdbs, FontStyle.Bold), System.Drawing.Brushes.Black, left, 869 * fdbs);
                }
                else
                {
                    g.DrawLine(pen, Points[i - 1], Points[i]);
                }
            }
            #endregion

            #region "line11"
            string[] line11 = r.xdccpd[n * 12 + 10].HolterData.Split(';');
            for (int i = 0; i < 800; i++)
            {
                Points[i] = new Point(fdbs * i + left, 946 * fdbs - (fdbs * Convert.ToInt32(line11[i])) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("V5"), new System.Drawing.Font("宋体", 12 * fdbs, FontStyle.Bold), System.Drawing.Brushes.Black, left, 950 * fdbs);
                }
                else
                {
                    g.DrawLine(pen, Points[i - 1], Points[i]);
                }
            }
            #endregion

            #region "line12"
            string[] line12 = r.xdccpd[n * 12 + 11].HolterData.Split(';');
            for (int i = 0; i < 800; i++)
            {
                Points[i] = new Point(fdbs * i + left, 1026 * fdbs - (fdbs * Convert.ToInt32(line12[i])) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("V6"), new System.Drawing.Font("宋体", 12 * fdbs, FontStyle.Bold), System.Drawing.Brushes.Black, left, 1031 * fdbs);
                }
                else
                {
                    g.DrawLine(pen, Points[i - 1], Points[i]);
                }
            }
            #endregion

            Pen pen2 = new Pen(Color.Black, 1);
            pen2.DashStyle = DashStyle.Dot;

            // Header starts at x 300 and the title at 205, versus 250 and 140 on the event page.
            g.DrawString(Header, new System.Drawing.Font("宋体", 15 * fdbs), System.Drawing.Brushes.Black, 300 * fdbs, 30 * fdbs);
            g.DrawString("多导联同步长程HOLTER动态心电ST-T参考图", new System.Drawing.Font("宋体", 15 * fdbs), System.Drawing.Brushes.Black, 205 * fdbs, 60 * fdbs);
            // The name sits one base unit lower than on the event page, at 101*fdbs.
            g.DrawString(string.Format("姓名：{0}", p.Name), new System.Drawing.Font("宋体", 12 * fdbs), System.Drawing.Brushes.Black, left, 100 * fdbs + 1 * fdbs);
            // The date starts at an absolute x of 540 base units. It uses a custom pattern with
            // literal characters between the fields, so its layout does not follow the culture's
            // default date pattern. Bxqd / 100 is evaluated before the double conversion, as on
            // the event page.
            g.DrawString("发生时间：" + p.StartTime.AddSeconds(Convert.ToDouble(r.xdccpd[n * 12].Bxqd / 100)).ToString("yyyy年MM月dd日HH时mm分ss秒"), new System.Drawing.Font("宋体", 11 * fdbs), System.Drawing.Brushes.Black, 540 * fdbs, 100 * fdbs);
            g.DrawString(string.Format("1mv=10mm(1:1)"), new System.Drawing.Font("宋体", 10 * fdbs), System.Drawing.Brushes.Black, left, 120 * fdbs);
            g.DrawString(string.Format("第{0}页", n + 1), new System.Drawing.Font("宋体", 12 * fdbs), System.Drawing.Brushes.Black, left + 750 * fdbs, 1055 * fdbs + footer);
            // The bottom label starts at left, which equals textLeft on the event page, so both
            // footers line up.
            g.DrawString(string.Format("ST-T参考图"), new System.Drawing.Font("宋体", 10 * fdbs), System.Drawing.Brushes.Black, left, 1055 * fdbs + footer);

            //画网格
            for (int i = 0; i < 800 * fdbs + 1; i = i + (20 * fdbs))
            {
                // Grid lines and dots repeat the event page's geometry exactly, so both page types
                // line up when printed at the same fdbs.
                g.DrawLine(pen2, new Point(i + left, gridTop), new Point(i + left, gridTop + fdbs * 980));
            }
            for (int i = 0; i < 980 * fdbs + 1; i = i + (20 * fdbs))
            {
                g.DrawLine(pen2, new Point(left, i + gridTop), new Point(fdbs * 800 + left, i + gridTop));
            }
            //point
            SolidBrush brush = new SolidBrush(Color.FromArgb(103, 103, 103));
            for (int i = 0; i < 980 * fdbs; i = i + (4 * fdbs))
            {
                for (int j = 0; j < 804 * fdbs; j = j + (4 * fdbs))
                {
                    // Same dot size and lattice as the event page: fdbs wide, 2*fdbs tall, every 4
                    // base units.
                    g.FillEllipse(brush, j + left, i + gridTop, fdbs, 2 * fdbs);

                }
            }
        }
    }
}
