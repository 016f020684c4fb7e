/*
 * Renders two English-language pages of a Holter ECG report onto a caller-supplied Graphics
 * surface, with every coordinate multiplied by the integer scale factor fdbs. EN_PaintXdccpd takes
 * the r.xdccpd waveform records twelve at a time, one group per page, and stacks the pages
 * 1130*fdbs units apart. Each page gets twelve lead traces of 800 samples over a dotted grid, plus
 * a header and a footer. EN_PaintXlby draws one heart rate variability page: summary values from
 * r.dtxd, a 26-row table from r.xlby, and a fixed block of definitions and reference ranges. Both
 * methods stroke solid lines with the class's pen field and write no fields, so neither depends on
 * the other being called first.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using braderex.Model.ECG;

namespace braderex.ECGDAL
{
    public partial class PaintReport
    {
        /// <summary>
        /// Draws every waveform page into one tall surface, so the Graphics target must be at least
        /// Count/12 pages of 1130*fdbs tall. Page i occupies the band starting at i*1130*fdbs. p
        /// supplies the patient name and the recording start time, and Header is printed as the
        /// first title line of each page.
        /// </summary>
        public void EN_PaintXdccpd(ReportModel r, EcgPatientModel p, string Header, Graphics g, int fdbs)
        {
            #region 24h暂不用标尺


            // Unlike EN_PaintXlby, these offsets are already scaled by fdbs here and are added
            // unscaled below. With fdbs 2, x and chx are 40, y is 100 and chy is 240.
            int x = 20 * fdbs;
            int y = 50 * fdbs;
            int chx = 20 * fdbs;
            // chy is the top edge of the page grid, and the grid extends 980*fdbs below it.
            int chy = 120 * fdbs;
            
            // Integer division drops a trailing partial group. With 30 records this draws two
            // pages, and records 24 to 29 are never drawn; fewer than 12 records draw nothing at
            // all.
            for (int i = 0; i < r.xdccpd.Count/12; i++)
            {
                // Only indexes 0 to 799 are ever written, and each lead overwrites them, so this
                // one buffer serves all twelve traces on the page.
                Point[] ps = new Point[9600];

                #region 24H心电趋势图画图区
                //1
                string[] Holter = r.xdccpd[i * 12].HolterData.Split(';');
                // Each HolterData string must split into at least 800 semicolon-separated
                // integers. A shorter list throws IndexOutOfRangeException, non-numeric text makes
                // int.Parse throw FormatException, and samples past the 800th are ignored. Each
                // sample advances fdbs horizontally, so a trace spans 800*fdbs from chx.
                for (int j = 0; j < 800; j++)
                {
                    // Y grows downward, so subtracting the sample plots positive values upward
                    // from a baseline of 126*fdbs. This lead halves the sample before
                    // multiplying by fdbs, while the other leads multiply first. For example,
                    // sample 5 with fdbs 2 gives 4 here but 5 on the other leads.
                    ps[j] = new Point(j* fdbs + chx, 126 * fdbs - int.Parse(Holter[j]) / 2 * fdbs + i * 1130 * fdbs);
                    // The first sample only places the lead label. Segments start at j 1 and join
                    // each point to the one before it, so 800 samples give 799 segments.
                    if (j == 0)
                    {
                        g.DrawString(string.Format("I"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, chx, 140 * fdbs + i * 1130 * fdbs);
                    }
                    else
                    {
                        // All twelve traces use the class's shared pen; the dotted grid below uses
                        // its own pen.
                        g.DrawLine(pen, ps[j - 1], ps[j]);
                    }
                }
                //2
                string[] Holter1 = r.xdccpd[i * 12 +1 ].HolterData.Split(';');
                for (int j = 0; j < 800; j++)
                {
                    // Each later lead repeats this pattern with its own baseline: 206, 286, 396,
                    // 476, 556, 606, 686, 776, 866, 946 and 1026 times fdbs, each shifted by the
                    // page offset. Here the multiply comes before the halving, so sample 7 with
                    // fdbs 3 gives 21/2, which is 10.
                    ps[j] = new Point(j* fdbs + chx, 206 * fdbs + i * 1130 * fdbs - fdbs *int.Parse(Holter1[j]) / 2);
                    if (j == 0)
                    {
                        // Label positions are set per lead rather than derived from the baseline.
                        // This one sits 15*fdbs below its baseline, while the AVF label sits
                        // 13*fdbs above its own.
                        g.DrawString(string.Format("II"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, chx, 221 * fdbs + i * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, ps[j - 1], ps[j]);
                    }
                }
                //3
                string[] Holter2 = r.xdccpd[i * 12 + 2].HolterData.Split(';');
                for (int j = 0; j < 800; j++)
                {
                    ps[j] = new Point(j* fdbs + chx, 286 * fdbs + i * 1130 * fdbs - fdbs * int.Parse(Holter2[j]) / 2);
                    if (j == 0)
                    {
                        g.DrawString(string.Format("III"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, chx, 302 * fdbs + i * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, ps[j - 1], ps[j]);
                    }
                }
                //4
                string[] Holter3 = r.xdccpd[i * 12 + 3].HolterData.Split(';');
                for (int j = 0; j < 800; j++)
                {
                    ps[j] = new Point(j* fdbs + chx, 396 * fdbs + i * 1130 * fdbs - fdbs * int.Parse(Holter3[j]) / 2);
                    if (j == 0)
                    {
                        g.DrawString(string.Format("AVF"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, chx, 383 * fdbs + i * 1130 * fdbs);
                    }
                    else
                    {
                        
                        g.DrawLine(pen, ps[j - 1], ps[j]);
                    }
                }
                //5
                string[] Holter4 = r.xdccpd[i * 12 + 4].HolterData.Split(';');
                for (int j = 0; j < 800; j++)
                {
                    ps[j] = new Point(j* fdbs + chx, 476 * fdbs + i * 1130 * fdbs - fdbs *int.Parse(Holter4[j]) / 2);
                    if (j == 0)
                    {
                        g.DrawString(string.Format("AVL"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, chx, 464 * fdbs + i * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, ps[j - 1], ps[j]);
                    }
                }
                //6
                string[] Holter5 = r.xdccpd[i * 12 + 5].HolterData.Split(';');
                for (int j = 0; j < 800; j++)
                {
                    ps[j] = new Point(j*fdbs + chx, 556 * fdbs + i * 1130 * fdbs -fdbs* int.Parse(Holter5[j]) / 2);
                    if (j == 0)
                    {
                        g.DrawString(string.Format("AVR"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, chx, 545 * fdbs + i * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, ps[j - 1], ps[j]);
                    }
                }
                //7
                string[] Holter6 = r.xdccpd[i * 12 + 6].HolterData.Split(';');
                for (int j = 0; j < 800; j++)
                {
                    ps[j] = new Point(j*fdbs + chx, 606 * fdbs + i * 1130 * fdbs - fdbs*int.Parse(Holter6[j]) / 2);
                    if (j == 0)
                    {
                        g.DrawString(string.Format("V1"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, chx, 626 * fdbs + i * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, ps[j - 1], ps[j]);
                    }
                }

                //8
                string[] Holter7 = r.xdccpd[i * 12 + 7].HolterData.Split(';');
                for (int j = 0; j < 800; j++)
                {
                    ps[j] = new Point(j*fdbs + chx, 686 * fdbs + i * 1130 * fdbs - fdbs *int.Parse(Holter7[j]) / 2);
                    if (j == 0)
                    {
                        g.DrawString(string.Format("V2"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, chx, 707 * fdbs + i * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, ps[j - 1], ps[j]);
                    }
                }

                //9
                string[] Holter8 = r.xdccpd[i * 12 + 8].HolterData.Split(';');
                for (int j = 0; j < 800; j++)
                {

                    ps[j] = new Point(j*fdbs + chx, 776 * fdbs + i * 1130 * fdbs - fdbs*int.Parse(Holter8[j]) / 2);
                    if (j == 0)
                    {
                        g.DrawString(string.Format("V3"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, chx, 788 * fdbs + i * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, ps[j - 1], ps[j]);
                    }
                }

                //10
                string[] Holter9 = r.xdccpd[i * 12 + 9].HolterData.Split(';');
                for (int j = 0; j < 800; j++)
                {
                    ps[j] = new Point(j*fdbs + chx, 866 * fdbs + i * 1130 * fdbs - fdbs*int.Parse(Holter9[j]) / 2);
                    if (j == 0)
                    {
                        g.DrawString(string.Format("V4"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, chx,869 * fdbs + i * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, ps[j - 1], ps[j]);
                    }
                }

                //11
                string[] Holter10 = r.xdccpd[i * 12 + 10].HolterData.Split(';');
                for (int j = 0; j < 800; j++)
                {
                    ps[j] = new Point(j*fdbs + chx, 946 * fdbs + i * 1130 * fdbs - fdbs*int.Parse(Holter10[j]) / 2);
                    if (j == 0)
                    {
                        g.DrawString(string.Format("V5"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, chx, 950 * fdbs + i * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, ps[j - 1], ps[j]);
                    }
                }

                //12
                string[] Holter11 = r.xdccpd[i * 12 + 11].HolterData.Split(';');
                for (int j = 0; j < 800; j++)
                {
                    ps[j] = new Point(j*fdbs + chx, 1026 * fdbs + i * 1130 * fdbs - fdbs*int.Parse(Holter11[j]) / 2);

                    if (j == 0)
                    {
                        g.DrawString(string.Format("V6"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, chx, 1031 * fdbs + i * 1130 * fdbs);

                    }
                    else
                    {
                        g.DrawLine(pen, ps[j - 1], ps[j]);
                    }
                }
                //虚线
                Pen penes = new Pen(Color.Black, 1);
                // Dotted pen for the coarse 20*fdbs grid, which is drawn after the header text.
                penes.DashStyle = DashStyle.Dot;

                #endregion
                #region 标题
                // All header and footer text repeats on every page, shifted by 1130*fdbs per page
                // index i.
                g.DrawString(string.Format("{0}", Header), new Font("宋体", 15*fdbs), Brushes.Black, 250 * fdbs, 30 * fdbs + 1130 * i * fdbs);
                g.DrawString(string.Format("Multi lead synchronous long-term HOLTER dynamic ECG report"), new Font("宋体", 15 * fdbs), Brushes.Black, 140 * fdbs, fdbs * 60 + 1130 * i * fdbs);
                g.DrawString(string.Format("Name：{0}", p.Name), new Font("宋体", 12 * fdbs), Brushes.Black, chx , 100 * fdbs + 1130 * i * fdbs);
                // The page date is the recording start plus an offset taken from the page's first
                // record. Bxqd divided by 100 is used as seconds, so a Bxqd of 360000 puts the
                // date one hour after p.StartTime. The default string form then has 年 and 月 turned
                // into dashes and 日 removed; this changes the text only when the current culture
                // writes those characters.
                g.DrawString(string.Format("Date：{0}", Convert.ToString(p.StartTime.AddSeconds( Convert.ToDouble( r.xdccpd[i * 12].Bxqd / 100))).Replace("年", "-").Replace("月", "-").Replace("日", "")), new Font("宋体",  11 *fdbs ), Brushes.Black, chx+ 150 * fdbs, 100 * fdbs + 1130 * i * fdbs);
                g.DrawString(string.Format("1mv=10mm(1:1)"), new Font("宋体", 10 * fdbs ), Brushes.Black, chx, 120 * fdbs + 1130 * i *fdbs );
                // y is already scaled, so the footer lands 1105*fdbs into the page, just below the
                // grid bottom at 1100*fdbs (chy 120 plus 980).
                g.DrawString(string.Format("Page{0}", i + 1), new Font("宋体", 12 *fdbs), Brushes.Black, chx + 750*fdbs , 1055 *fdbs + y + 1130 * i * fdbs);
                g.DrawString(string.Format("{0}", "ST-T Chart"), new Font("宋体", 10 *fdbs), Brushes.Black, x,fdbs * 1055 + y + 1130 * i * fdbs);

                // The +1 makes the bound inclusive, so the right edge at 800*fdbs also gets a
                // line. With fdbs 1 that is 41 vertical lines, for j from 0 to 800.
                for (int j = 0; j < 800*fdbs + 1; j += 20 * fdbs)
                {
                    g.DrawLine(penes, new Point(j + chx, chy + 1130 * i *fdbs), new Point(j + chx, chy + 980 * fdbs + 1130 * i * fdbs));
                }

                // The same inclusive bound gives 50 horizontal lines at fdbs 1, running from the
                // grid top down to 980*fdbs below it.
                for (int j = 0; j < 980 *fdbs + 1; j += 20 *fdbs)
                {
                    g.DrawLine(penes, new Point(chx, j + chy + 1130 * i * fdbs), new Point(fdbs * 800 + chx , j + chy + 1130 * i * fdbs));
                }               
                   // A mid-grey brush for the fine dot pattern that fills the grid.
                   SolidBrush sbr = new SolidBrush(Color.FromArgb(103, 103, 103));
                   // The fine dots are spaced 4*fdbs apart. With fdbs 1 this makes 245 rows by 201
                   // columns, about 49,000 ellipses per page. The row bound is exclusive, so no
                   // dots fall on the bottom grid line.
                   for (int j = 0; j < 980 * fdbs; j += 4 * fdbs)
                   {
                    // The column bound of 804*fdbs lets the last column sit at k equal to
                    // 800*fdbs, on the grid's right edge.
                    for (int k = 0; k < 804 * fdbs; k += 4 * fdbs)
                    {
                        // Each dot is 1 by 2 fdbs, with its top-left corner at the lattice point.
                        g.FillEllipse(sbr, k + chx, j + chy + i * 1130 * fdbs  , 1 * fdbs , 2 * fdbs );
                    }
                   }
                #endregion   
            }
            #endregion
        }

        /// <summary>
        /// Draws one fixed-layout page at the top of the surface, without the per-page offset used
        /// by EN_PaintXdccpd. r.dtxd supplies the summary values and the record date, and r.xlby
        /// supplies the table rows.
        /// </summary>
        public void EN_PaintXlby(ReportModel r, EcgPatientModel p, string Header, Graphics g, int fdbs)
        {
            // Here x and y are unscaled, and every use multiplies them by fdbs. The name line
            // therefore sits at 20 by 110, times fdbs.
            int x = 20;
            int y = 50;
            //标题
            g.DrawString(string.Format("{0}", Header), new Font("宋体", 15 * fdbs), Brushes.Black, 250 * fdbs, 30 * fdbs);
            g.DrawString(string.Format("Multi lead synchronous long-term HOLTER dynamic ECG report"), new Font("宋体", 15 * fdbs), Brushes.Black, 140 * fdbs, 60 * fdbs);
            g.DrawString(string.Format("Name：{0}", p.Name), new Font("宋体", 11 * fdbs), Brushes.Black, x*fdbs, 60 * fdbs + y * fdbs);
            // r.dtxd.Jlrq is already a string; only its 年, 月 and 日 characters are rewritten, and
            // any other format passes through unchanged. The name and the date share the row at
            // 110*fdbs.
            g.DrawString(string.Format("Date：{0}", r.dtxd.Jlrq.Replace("年", "-").Replace("月", "-").Replace("日", "")), new Font("宋体", 11 * fdbs), Brushes.Black, x * fdbs + 500 * fdbs, 60 * fdbs + y * fdbs);
            // This rule, at 130*fdbs, is also the top edge of the outer table border drawn below.
            g.DrawLine(pen, new Point(x * fdbs, 80 * fdbs + y * fdbs), new Point(780 * fdbs + x * fdbs, 80 * fdbs + y * fdbs));

            //HRV心率变异
            g.DrawString(string.Format("Heart Rate Variability"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, x * fdbs + 10 * fdbs, 95 * fdbs + y * fdbs);
            // Summary values print in their default string form in three columns 230*fdbs apart,
            // with rows 25*fdbs apart.
            g.DrawString(string.Format("SDNN：{0}", r.dtxd.Sdnn), new Font("宋体", 10 * fdbs), Brushes.Black, 10 * fdbs + x * fdbs, 125 * fdbs + y * fdbs);
            g.DrawString(string.Format("SDANN index：{0}", r.dtxd.Sdannindex), new Font("宋体", 10 * fdbs), Brushes.Black, 240 * fdbs + x * fdbs, 125 * fdbs + y * fdbs);
              g.DrawString(string.Format("SDNN index：{0}", r.dtxd.Sdnnindex), new Font("宋体", 10 * fdbs), Brushes.Black, 470 * fdbs + x * fdbs, 125 * fdbs + y * fdbs);
            g.DrawString(string.Format("RMSSD：{0}", r.dtxd.Rmssd), new Font("宋体", 10 * fdbs), Brushes.Black, 10 * fdbs + x * fdbs, 150 * fdbs + y * fdbs);
            g.DrawString(string.Format("PNN50：{0}", r.dtxd.Pnn50), new Font("宋体", 10 * fdbs), Brushes.Black, 240 * fdbs + x * fdbs, 150 * fdbs + y * fdbs);
            


            //表格
            //竖
            g.DrawLine(pen, new Point(x * fdbs, 80 * fdbs + y * fdbs), new Point(x * fdbs, y * fdbs + 638 * fdbs));
            // The outer borders run from 80 to 638 (plus y), but the inner dividers start at 178.
            // This leaves the summary block above undivided. Header text sits 3*fdbs below the
            // first row line.
            g.DrawString(string.Format("时间"), new Font("宋体", 10 * fdbs), Brushes.Black, fdbs * x + 10 * fdbs, fdbs * 181 + y * fdbs);
            // Column dividers fall at 68, 128, 188, 248, 318, 388, 488, 558 and 628 (plus x). Each
            // header and cell starts 2*fdbs right of its divider, and the first column starts
            // 10*fdbs in.
            g.DrawLine(pen, new Point((68 + x) * fdbs, (178 + y) * fdbs), new Point((68 + x) * fdbs, (638 + y) * fdbs));
            g.DrawString(string.Format("HR(bmp)"), new Font("宋体", 10 * fdbs), Brushes.Black, fdbs * x + 70 * fdbs, fdbs * 181 + y * fdbs);
            g.DrawLine(pen, new Point(128 * fdbs + x * fdbs, 178 * fdbs + y * fdbs), new Point(128 * fdbs + x * fdbs, y * fdbs + 638 * fdbs));
            g.DrawString(string.Format("NN(ms)"), new Font("宋体", 10 * fdbs), Brushes.Black, fdbs * x + 130 * fdbs, fdbs * 181 + y * fdbs);
            g.DrawLine(pen, new Point(188 * fdbs + x * fdbs, 178 * fdbs + y * fdbs), new Point(188 * fdbs + x * fdbs, y * fdbs + 638 * fdbs));
            g.DrawString(string.Format("SDNN(ms)"), new Font("宋体", 10 * fdbs), Brushes.Black, fdbs * x + 190 * fdbs, fdbs * 181 + y * fdbs);
            g.DrawLine(pen, new Point(248 * fdbs + x * fdbs, 178 * fdbs + y * fdbs), new Point(248 * fdbs + x * fdbs, y * fdbs + 638 * fdbs));
            g.DrawString(string.Format("SDANN(ms)"), new Font("宋体", 10 * fdbs), Brushes.Black, fdbs*x + 250*fdbs, fdbs * 181 +y * fdbs);
            g.DrawLine(pen, new Point(318 * fdbs + x *fdbs, 178 * fdbs + y * fdbs), new Point(318 * fdbs + x * fdbs, y * fdbs + 638 * fdbs));
            g.DrawString(string.Format("RMSSD(ms)"), new Font("宋体", 10 * fdbs), Brushes.Black, fdbs * x + 320 *fdbs, fdbs * 181 +y*fdbs );
            g.DrawLine(pen, new Point(388 * fdbs +  x* fdbs, 178 * fdbs + y * fdbs), new Point(388 * fdbs + x* fdbs, y * fdbs + 638 * fdbs));
            g.DrawString(string.Format("SDNNindex(ms)"), new Font("宋体", 10 * fdbs), Brushes.Black, fdbs * x + 390 * fdbs, fdbs * 181 + y * fdbs);
            g.DrawLine(pen, new Point(488 * fdbs + x * fdbs, 178 * fdbs + y * fdbs), new Point(488 * fdbs + x * fdbs, y * fdbs + 638 * fdbs));
            g.DrawString(string.Format("SDSD(ms)"), new Font("宋体", 10 * fdbs), Brushes.Black, fdbs * x + 490 * fdbs, fdbs * 181 + y * fdbs);
            g.DrawLine(pen, new Point(558 * fdbs + x * fdbs, 178 * fdbs + y * fdbs), new Point(558 * fdbs + x * fdbs, y * fdbs + 638 * fdbs));
            g.DrawString(string.Format("NN50(个)"), new Font("宋体", 10 * fdbs), Brushes.Black, fdbs * x+ 560 * fdbs, fdbs * 181 + y * fdbs);
            g.DrawLine(pen, new Point(628 * fdbs + x * fdbs, 178 * fdbs + y * fdbs), new Point(628 * fdbs + x *fdbs, y * fdbs + 638 * fdbs));
            g.DrawString(string.Format("PNN50(50%)"), new Font("宋体", 10 * fdbs), Brushes.Black, fdbs * x + 630 * fdbs, fdbs * 181 + y * fdbs);
            // The right border sits at 800*fdbs absolute (780 plus x), level with the end of the
            // rule across the top.
            g.DrawLine(pen, new Point(780 * fdbs +  x * fdbs, 80 * fdbs + y * fdbs), new Point( 780 * fdbs +  x *fdbs, y * fdbs + 638 * fdbs));
            // 28 lines spaced 17*fdbs apart bound 27 rows: one header row and 26 data rows. The
            // last line falls at 637 plus y, 1*fdbs above the bottom of the border.
            for (int i = 0; i < 28; i++)
            {
                g.DrawLine(pen, new Point(x * fdbs, 178 * fdbs + y * fdbs + i * 17 * fdbs), new Point(780 * fdbs + x * fdbs, 178 * fdbs + y * fdbs + i * 17 * fdbs));
            }
            // r.xlby must hold at least 26 entries or indexing throws, and entries past the 26th
            // are not drawn.
            for (int i = 0; i < 26; i++)
            {
                // The text top at 196+17*i is 1*fdbs below row i's top line at 195+17*i, because
                // data row 0 follows the header row.
                g.DrawString(string.Format("{0}", r.xlby[i].sj), new Font("宋体", 11 * fdbs), Brushes.Black, fdbs * x + 10 * fdbs, 196 * fdbs + y * fdbs + i * 17 * fdbs);
                g.DrawString(string.Format("{0}", r.xlby[i].Hr), new Font("宋体", 11 * fdbs), Brushes.Black, fdbs * x + 70 * fdbs, 196 * fdbs + y * fdbs + i * 17 * fdbs);
                g.DrawString(string.Format("{0}", r.xlby[i].Nn), new Font("宋体", 11 * fdbs), Brushes.Black, fdbs * x + 130 * fdbs, 196 * fdbs + y * fdbs + i * 17 * fdbs);
                g.DrawString(string.Format("{0}", r.xlby[i].Sdnn), new Font("宋体", 11 * fdbs), Brushes.Black, fdbs *x + 190 * fdbs, 196 * fdbs + y * fdbs + i * 17 *fdbs);
                g.DrawString(string.Format("{0}", r.xlby[i].Sdann), new Font("宋体", 11 * fdbs), Brushes.Black, fdbs * x+ 250 * fdbs, 196 * fdbs + y * fdbs + i * 17 * fdbs);
                g.DrawString(string.Format("{0}", r.xlby[i].Rmssd ), new Font("宋体", 11 * fdbs), Brushes.Black, fdbs * x + 320 *fdbs, 196 * fdbs + y *fdbs + i * 17 * fdbs);
                g.DrawString(string.Format("{0}", r.xlby[i].Sdnni), new Font("宋体", 11 * fdbs), Brushes.Black, fdbs * x + 390 * fdbs, 196 * fdbs + y *fdbs + i * 17 * fdbs);
                g.DrawString(string.Format("{0}", r.xlby[i].Sdsd), new Font("宋体", 11 * fdbs), Brushes.Black, fdbs * x + 490 * fdbs, 196 * fdbs + y *fdbs + i * 17 * fdbs);
                g.DrawString(string.Format("{0}", r.xlby[i].Nn50), new Font("宋体", 11 * fdbs), Brushes.Black, fdbs * x + 560 * fdbs, 196 * fdbs + y * fdbs + i * 17 * fdbs);
                g.DrawString(string.Format("{0}", r.xlby[i].Pnn50), new Font("宋体", 11 * fdbs), Brushes.Black, fdbs * x + 630 * fdbs, 196 * fdbs + y * fdbs + i * 17 * fdbs);
            }
            g.DrawString(string.Format("Commentary:HR:Heart rate of normal heart beat."), new Font("宋体", 10 * fdbs), Brushes.Black, fdbs * x + 10*fdbs, 660 *fdbs + y * fdbs);
            g.DrawString(string.Format("NN:RR interval of normal heart beat."), new Font("宋体", 10 * fdbs), Brushes.Black, fdbs * x + 85 * fdbs, 680 * fdbs + y * fdbs);
            g.DrawString(string.Format("SDNN:Standard deviation of all normal sinus beat intervals (NN)."), new Font("宋体", 10 * fdbs), Brushes.Black, fdbs * x + 85 * fdbs, 700 * fdbs + y * fdbs);
            // Continuation lines begin with spaces, so they appear indented under the term above
            // them.
            g.DrawString(string.Format("SDANN:The whole process is divided into continuous time periods according to five minutes, and the"), new Font("宋体", 10 * fdbs), Brushes.Black, fdbs * x + 85 * fdbs, 720 * fdbs + y * fdbs);
            g.DrawString(string.Format("      standard deviation of the average value of each time period."), new Font("宋体", 10 * fdbs), Brushes.Black, fdbs * x +85 *fdbs, 740 * fdbs + y * fdbs);
            g.DrawString(string.Format("      Reference values for ages 20 to 49:40-240(ms);Reference values for ages 50 to 69:40-185(ms)."), new Font("宋体", 10 * fdbs), Brushes.Black, fdbs * x + 85 * fdbs, 760 * fdbs + y * fdbs);
            g.DrawString(string.Format("RMSSD:Root mean square value of NN interval difference in the whole process."), new Font("宋体", 10 * fdbs), Brushes.Black, fdbs * x + 85 * fdbs, 780 * fdbs + y * fdbs);
            g.DrawString(string.Format("      Reference values for ages 20 to 49:9-92(ms);Reference values for ages 50 to 69:8.4-104(ms)."), new Font("宋体", 10 * fdbs), Brushes.Black, fdbs * x + 85 * fdbs, 800 * fdbs + y * fdbs);
            g.DrawString(string.Format("SDNN index:Mean value of standard deviation of NN interval every 5 minutes in the whole process."), new Font("宋体", 10 * fdbs), Brushes.Black, fdbs * x + 85 * fdbs, 820 * fdbs + y * fdbs);
            g.DrawString(string.Format("SDSD:Standard deviation of all adjacent NN interval differences."), new Font("宋体", 10 * fdbs), Brushes.Black, fdbs * x + 85 * fdbs, 840 * fdbs + y * fdbs);
            g.DrawString(string.Format("NN50:Number of beats with difference between adjacent NN intervals greater than 50ms."), new Font("宋体", 10*fdbs), Brushes.Black, fdbs * x + 85 * fdbs, 860 * fdbs + y * fdbs);
            g.DrawString(string.Format("     Reference values for ages 20 to 49:1-159;Reference values for ages 50 to 69:1-108."), new Font("宋体", 10 * fdbs), Brushes.Black, fdbs * x + 85 * fdbs, 880 * fdbs + y * fdbs);
            g.DrawString(string.Format("PNN50:Percentage of NN50 and total NN intervals."), new Font("宋体", 10 *fdbs), Brushes.Black, fdbs * x + 85 * fdbs, 900 * fdbs + y * fdbs);
            g.DrawString(string.Format("      Reference values for ages 20 to 49:0.21-54(%);Reference values for ages 50 to 69:0.23-36(%)."), new Font("宋体", 10 *fdbs), Brushes.Black, fdbs * x + 85 * fdbs, 920 * fdbs + y * fdbs);
            // The footer rule sits at 1100*fdbs absolute, the same height as the grid bottom on
            // each waveform page, with the page label just under it.
            g.DrawLine(pen, new Point(x * fdbs, 1050 * fdbs + y * fdbs), new Point(780 * fdbs + x * fdbs, 1050 * fdbs + y * fdbs));
            g.DrawString(string.Format("HRV Analysis"), new Font("宋体", 10 * fdbs), Brushes.Black, x * fdbs, 1055 * fdbs + y * fdbs);
        }


    }
}
