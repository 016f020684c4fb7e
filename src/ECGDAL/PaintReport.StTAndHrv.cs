/*
 * Draws two Holter report layouts onto a GDI+ Graphics supplied by the caller. Every coordinate
 * and font size is multiplied by fdbs, so one layout renders at any integer magnification.
 * PaintXdccpd turns r.xdccpd into pages of twelve stacked lead traces, each page shifted 1130*fdbs
 * units further down the same surface, with header text, a dotted 20-unit grid and a 4-unit dot
 * lattice. PaintXlby lays out one heart-rate-variability page: summary values from r.dtxd, a ruled
 * table of 26 rows from r.xlby, and a fixed legend. Neither method keeps state between calls; both
 * only read their arguments and draw traces and rules with the class's pen.
 */
using braderex.Model.ECG;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace braderex.ECGDAL
{
    public partial class PaintReport
    {
        /// <summary>
        /// Each page uses twelve consecutive r.xdccpd entries, so the page count is Count / 12 with
        /// integer division: 30 entries give 2 pages, and the last 6 entries are not drawn. Each
        /// entry's HolterData must hold at least 800 ';'-separated integers, otherwise the array
        /// index or int.Parse throws. Page j's content is shifted down by j * 1130 * fdbs, so g
        /// must be tall enough for every page.
        /// </summary>
        public void PaintXdccpd(ReportModel r, EcgPatientModel p, string Header, Graphics g, int fdbs)
        {
            // x and x2 are both the 20-unit left margin. y (50) only offsets the footer text, and
            // y2 (120) is the top edge of the grid on each page.
            int x = 20 * fdbs;
            int y = 50 * fdbs;
            int x2 = 20 * fdbs;
            int y2 = 120 * fdbs;
            // j is the page index. Entry j*12 + k is the k-th trace of that page, in the label
            // order I, II, III, AVF, AVL, AVR, V1 to V6.
            for (int j = 0; j < r.xdccpd.Count / 12; j++)
            {
                // scale is fixed at 1 here, so it drops out of every product and only fdbs changes
                // sizes.
                int scale = 1;//横向缩放系数
                // pp is refilled lead by lead, and each segment joins pp[i-1] to pp[i]. Only the
                // first 800 slots are used, and each lead overwrites the points of the one before
                // it.
                Point[] pp = new Point[9600];
                // The position of an entry inside its group of twelve decides which label its
                // trace gets, so reordering r.xdccpd relabels the traces.
                string[] sj1 = r.xdccpd[j * 12 + 0].HolterData.Split(';');
                for (int i = 0; i < 800; i++)
                {
                    // One sample per unit across the 800-unit strip. The value is halved with
                    // integer division, then subtracted from the baseline so positive values go
                    // up. With fdbs = 1 on page 0, a sample of 40 lands at 126 - 20 = 106,
                    // one 20-unit grid square above the baseline.
                    pp[i] = new Point(i * fdbs + x2, 126 * scale * fdbs - int.Parse(sj1[i]) / 2 * scale * fdbs + j * 1130 * fdbs);
                    // The first sample draws no segment, only the lead label, 14 units below the
                    // baseline at 140. Every later sample draws a segment from the previous point,
                    // so 800 samples give 799 segments.
                    if (i == 0)
                    {
                        g.DrawString(string.Format("I"), new Font("宋体", 12 * scale * fdbs, FontStyle.Bold), System.Drawing.Brushes.Black, x2, 140 * scale * fdbs + j * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, pp[i - 1], pp[i]);
                    }
                }
                string[] sj2 = r.xdccpd[j * 12 + 1].HolterData.Split(';');
                for (int i = 0; i < 800; i++)
                {
                    // Unlike lead I, the sample is multiplied by fdbs before it is halved, so odd
                    // samples keep their half unit when fdbs > 1. With fdbs = 2, a sample of 41
                    // moves this point 41 units, while lead I's formula would give 40. The
                    // baseline, 206, is 80 units below lead I's.
                    pp[i] = new Point(scale * fdbs * i + x2, 206 * scale * fdbs + j * 1130 * fdbs - scale * fdbs * int.Parse(sj2[i]) / 2);
                    if (i == 0)
                    {
                        g.DrawString(string.Format("II"), new Font("宋体", 12 * scale * fdbs, FontStyle.Bold), System.Drawing.Brushes.Black, x2, 221 * scale * fdbs + j * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, pp[i - 1], pp[i]);
                    }
                }
                string[] sj3 = r.xdccpd[j * 12 + 2].HolterData.Split(';');
                for (int i = 0; i < 800; i++)
                {
                    pp[i] = new Point(scale * fdbs * i + x2, 286 * fdbs * scale + j * 1130 * fdbs - scale * fdbs * int.Parse(sj3[i]) / 2);
                    if (i == 0)
                    {
                        g.DrawString(string.Format("III"), new Font("宋体", 12 * scale * fdbs, FontStyle.Bold), System.Drawing.Brushes.Black, x2, 302 * scale * fdbs + j * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, pp[i - 1], pp[i]);
                    }
                }
                string[] sj4 = r.xdccpd[j * 12 + 3].HolterData.Split(';');
                for (int i = 0; i < 800; i++)
                {
                    // The gap from lead III widens to 110 units here. From AVF through AVR the
                    // label is drawn above the baseline (383 against 396) rather than below it.
                    pp[i] = new Point(scale * fdbs * i + x2, 396 * fdbs * scale + j * 1130 * fdbs - scale * fdbs * int.Parse(sj4[i]) / 2);
                    if (i == 0)
                    {
                        g.DrawString(string.Format("AVF"), new Font("宋体", 12 * scale * fdbs, FontStyle.Bold), System.Drawing.Brushes.Black, x2, 383 * scale * fdbs + j * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, pp[i - 1], pp[i]);
                    }
                }
                string[] sj5 = r.xdccpd[j * 12 + 4].HolterData.Split(';');
                for (int i = 0; i < 800; i++)
                {
                    // AVL's baseline is 476, with its label 12 units above it at 464.
                    pp[i] = new Point(scale * fdbs * i + x2, 476 * scale * fdbs + j * 1130 * fdbs - scale * fdbs * int.Parse(sj5[i]) / 2);
                    if (i == 0)
                    {
                        g.DrawString(string.Format("AVL"), new Font("宋体", 12 * scale * fdbs, FontStyle.Bold), System.Drawing.Brushes.Black, x2, 464 * scale * fdbs + j * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, pp[i - 1], pp[i]);
                    }
                }
                string[] sj6 = r.xdccpd[j * 12 + 5].HolterData.Split(';');
                for (int i = 0; i < 800; i++)
                {
                    // AVR's baseline is 556. The next lead, V1, is only 50 units lower, the
                    // closest pair on the page.
                    pp[i] = new Point(scale * fdbs * i + x2, 556 * scale * fdbs + j * 1130 * fdbs - scale * fdbs * int.Parse(sj6[i]) / 2);
                    if (i == 0)
                    {
                        g.DrawString(string.Format("AVR"), new Font("宋体", 12 * scale * fdbs, FontStyle.Bold), System.Drawing.Brushes.Black, x2, 545 * scale * fdbs + j * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, pp[i - 1], pp[i]);
                    }
                }
                string[] sj7 = r.xdccpd[j * 12 + 6].HolterData.Split(';');
                for (int i = 0; i < 800; i++)
                {
                    // From V1 onward the labels move back below their baselines: V1 at 626 against
                    // 606.
                    pp[i] = new Point(scale * fdbs * i + x2, 606 * scale * fdbs + j * 1130 * fdbs - scale * fdbs * int.Parse(sj7[i]) / 2);
                    if (i == 0)
                    {
                        g.DrawString(string.Format("V1"), new Font("宋体", 12 * scale * fdbs, FontStyle.Bold), System.Drawing.Brushes.Black, x2, 626 * scale * fdbs + j * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, pp[i - 1], pp[i]);
                    }
                }
                string[] sj8 = r.xdccpd[j * 12 + 7].HolterData.Split(';');
                for (int i = 0; i < 800; i++)
                {
                    pp[i] = new Point(scale * fdbs * i + x2, 686 * scale * fdbs + j * 1130 * fdbs - scale * fdbs * int.Parse(sj8[i]) / 2);
                    if (i == 0)
                    {
                        g.DrawString(string.Format("V2"), new Font("宋体", 12 * scale * fdbs, FontStyle.Bold), System.Drawing.Brushes.Black, x2, 707 * scale * fdbs + j * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, pp[i - 1], pp[i]);
                    }
                }
                string[] sj9 = r.xdccpd[j * 12 + 8].HolterData.Split(';');

                for (int i = 0; i < 800; i++)
                {
                    // V3 is 90 units below V2 (686 to 776), and V4 is another 90 lower at 866.
                    pp[i] = new Point(scale * fdbs * i + x2, 776 * scale * fdbs + j * 1130 * fdbs - scale * fdbs * int.Parse(sj9[i]) / 2);
                    if (i == 0)
                    {
                        g.DrawString(string.Format("V3"), new Font("宋体", 12 * scale * fdbs, FontStyle.Bold), System.Drawing.Brushes.Black, x2, 788 * scale * fdbs + j * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, pp[i - 1], pp[i]);
                    }
                }
                string[] sj10 = r.xdccpd[j * 12 + 9].HolterData.Split(';');

                for (int i = 0; i < 800; i++)
                {
                    pp[i] = new Point(scale * fdbs * i + x2, 866 * scale * fdbs + j * 1130 * fdbs - scale * fdbs * int.Parse(sj10[i]) / 2);
                    if (i == 0)
                    {
                        g.DrawString(string.Format("V4"), new Font("宋体", 12 * scale * fdbs, FontStyle.Bold), System.Drawing.Brushes.Black, x2, 869 * scale * fdbs + j * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, pp[i - 1], pp[i]);
                    }
                }
                string[] sj11 = r.xdccpd[j * 12 + 10].HolterData.Split(';');

                for (int i = 0; i < 800; i++)
                {
                    // V5's baseline, 946, is 80 units below V4's. Its label sits only 4 units
                    // under it.
                    pp[i] = new Point(scale * fdbs * i + x2, 946 * scale * fdbs + j * 1130 * fdbs - scale * fdbs * int.Parse(sj11[i]) / 2);
                    if (i == 0)
                    {
                        g.DrawString(string.Format("V5"), new Font("宋体", 12 * scale * fdbs, FontStyle.Bold), System.Drawing.Brushes.Black, x2, 950 * scale * fdbs + j * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, pp[i - 1], pp[i]);
                    }
                }
                string[] sj12 = r.xdccpd[j * 12 + 11].HolterData.Split(';');

                for (int i = 0; i < 800; i++)
                {
                    // V6 is the last trace, with its baseline at 1026 and the grid's bottom edge
                    // at 1100 (y2 + 980).
                    pp[i] = new Point(scale * fdbs * i + x2, 1026 * scale * fdbs + j * 1130 * fdbs - scale * fdbs * int.Parse(sj12[i]) / 2);
                    if (i == 0)
                    {
                        g.DrawString(string.Format("V6"), new Font("宋体", 12 * scale * fdbs, FontStyle.Bold), System.Drawing.Brushes.Black, x2, 1031 * scale * fdbs + j * 1130 * fdbs);
                    }
                    else
                    {
                        g.DrawLine(pen, pp[i - 1], pp[i]);
                    }
                }

                //精细网格
                  Pen aPen = new Pen(Color.Black, 1);
                    // The dotted pen draws the 20-unit grid below. The traces use the solid pen,
                    // so the waveform stays distinct from the grid.
                    aPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

                //报告标题、姓名、都会、打印时间
                    g.DrawString(Header, new Font("宋体", 15 * fdbs), System.Drawing.Brushes.Black, 300 * fdbs, 30 * fdbs + 1130 * j * fdbs);
                    // The header and the fixed title are drawn at fixed x positions 300 and 205.
                    // Every text line adds the page offset 1130*j*fdbs, so the block repeats at
                    // the top of each page.
                    g.DrawString(string.Format("多导联同步长程HOLTER动态心电ST-T参考图"), new Font("宋体", 15 * fdbs), System.Drawing.Brushes.Black, 205 * fdbs, 60 * fdbs + 1130 * j * fdbs);
                    g.DrawString(string.Format("姓名：{0}", p.Name), new Font("宋体", 12 * fdbs), System.Drawing.Brushes.Black, x2, 100 * fdbs + 1130 * j * fdbs + 1 * fdbs);
                    // The page's time is the patient's StartTime plus the result of the first
                    // entry's Bxqd / 100, converted to double and added as seconds. The Bxqd of
                    // the other eleven entries on the page is never read.
                    g.DrawString(string.Format("发生时间：{0}", p.StartTime.AddSeconds(Convert.ToDouble(r.xdccpd[j * 12 + 0].Bxqd / 100)).ToString("yyyy年MM月dd日HH时mm分ss秒")), new Font("宋体", 11 * fdbs), System.Drawing.Brushes.Black, 540 * fdbs, 100 * fdbs + 1130 * j * fdbs);
                    //标准标线定标
                    g.DrawString("1mv=10mm(1:1)", new Font("宋体", 10 * fdbs), System.Drawing.Brushes.Black, x2, 120 * fdbs + 1130 * j * fdbs);

                    // The footer sits at 1055*fdbs + y = 1105*fdbs below the page top, 5 units
                    // under the grid's bottom edge at 1100*fdbs. The page number goes at 770*fdbs
                    // from the left, and the label at the left margin.
                    g.DrawString(string.Format("第{0}页", j + 1), new Font("宋体", 12 * fdbs), System.Drawing.Brushes.Black, x2 + 750 * fdbs, 1055 * fdbs + y + 1130 * j * fdbs);
                    g.DrawString("ST-T参考图", new Font("宋体", 10 * fdbs), System.Drawing.Brushes.Black, x, 1055 * fdbs + y + 1130 * j * fdbs);
                    // Vertical grid lines are spaced 20*fdbs apart. The +1 in the bound includes
                    // the right edge, so with fdbs = 1 the lines fall at 0, 20, … 800, giving 41
                    // lines. Each one spans the full 980*fdbs grid height.
                    for (int i = 0; i < 800 * scale * fdbs + 1; i = i + 20 * scale * fdbs)
                    {
                        g.DrawLine(aPen, new Point(i + x2, y2 + 1130 * j * fdbs), new Point(i + x2, y2 + fdbs * scale * 980 + 1130 * j * fdbs));

                    }
                    // Horizontal grid lines, 20*fdbs apart from 0 to 980 inclusive, give 50 lines
                    // each 800*fdbs wide. Together with the vertical lines they close a grid of 40
                    // by 49 squares.
                    for (int j1 = 0; j1 < 980 * fdbs * scale + 1; j1 = j1 + 20 * scale * fdbs)
                    {
                        g.DrawLine(aPen, new Point(x2, j1 + y2 + 1130 * j * fdbs), new Point(scale * fdbs * 800 + x2, j1 + y2 + 1130 * j * fdbs));

                    }
                    //设置画刷属性颜色
                    SolidBrush sb = new SolidBrush(Color.FromArgb(103, 103, 103));
                    // Fills a 4-unit lattice of small ellipses over the grid, each 1 wide and 2
                    // tall at fdbs = 1. Columns fall at 0, 4, … 800 (201 of them, because the
                    // bound is 804), and rows at 0, 4, … 976 (245 of them, because 980 is
                    // excluded). That makes about 49,000 FillEllipse calls per page.
                    for (int i = 0; i < 980 * fdbs; i = i + 4 * scale * fdbs)
                    {
                        for (int j2 = 0; j2 < 804 * scale * fdbs; j2 = j2 + 4 * scale * fdbs)
                        {
                            g.FillEllipse(sb, j2 + x2, i + y2+1130*j * fdbs, scale * fdbs, 2 * scale * fdbs);//绘制实心椭圆
                        }
                    }

            }
        }


        /// <summary>
        /// Draws a single page at the top of g with no page offset. Here x and y are unscaled and
        /// multiplied by fdbs at each use, which gives the same 20*fdbs margin as PaintXdccpd.
        /// r.dtxd must be set, and r.xlby must have at least 26 entries; any further entries are
        /// not drawn.
        /// </summary>
        public void PaintXlby(ReportModel r, EcgPatientModel p, string Header, Graphics g, int fdbs)
        {
            int x = 20;
            int y = 50;
            g.DrawString(string.Format("{0}", Header), new Font("宋体", 15 * fdbs), Brushes.Black, 300 * fdbs, 30 * fdbs);
            g.DrawString(string.Format("多导联同步长程HOLTER心率变异性分析"), new Font("宋体", 15 * fdbs), Brushes.Black, 205 * fdbs, 60 * fdbs);
            g.DrawString(string.Format("姓名：{0}", p.Name), new Font("宋体", 11 * fdbs), Brushes.Black, x * fdbs, 60 * fdbs + y * fdbs);
            g.DrawString(string.Format("检查日期：{0}", p.StartTime.ToString("yyyy年MM月dd日")), new Font("宋体", 11 * fdbs), Brushes.Black, 600 * fdbs, 60 * fdbs + y * fdbs);
            // This rule at (80 + y)*fdbs is the top border of the ruled area. The left border
            // drawn below and the right border at x + 780 both run from it down to (638 + y)*fdbs.
            g.DrawLine(pen, new Point(x * fdbs, 80 * fdbs + y * fdbs), new Point(780 * fdbs + x * fdbs, 80 * fdbs + y * fdbs));
            g.DrawString(string.Format("心率变异"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, x * fdbs + 10 * fdbs, 95 * fdbs + y * fdbs);
            g.DrawString(string.Format("SDNN：{0}", r.dtxd.Sdnn), new Font("宋体", 10 * fdbs), Brushes.Black, 10 * fdbs + x * fdbs, 125 * fdbs + y * fdbs);
            g.DrawString(string.Format("SDANN index：{0}", r.dtxd.Sdannindex), new Font("宋体", 10 * fdbs), Brushes.Black, 240 * fdbs + x * fdbs, 125 * fdbs + y * fdbs);
            g.DrawString(string.Format("SDNN index：{0}", r.dtxd.Sdnnindex), new Font("宋体", 10 * fdbs), Brushes.Black, 470 * fdbs + x * fdbs, 125 * fdbs + y * fdbs);
            g.DrawString(string.Format("RMSSD：{0}", r.dtxd.Rmssd), new Font("宋体", 10 * fdbs), Brushes.Black, 10 * fdbs + x * fdbs, 150 * fdbs + y * fdbs);
            g.DrawString(string.Format("PNN50：{0}", r.dtxd.Pnn50), new Font("宋体", 10 * fdbs), Brushes.Black, 240 * fdbs + x * fdbs, 150 * fdbs + y * fdbs);
            g.DrawLine(pen, new Point(x * fdbs, 80 * fdbs + y * fdbs), new Point(x * fdbs, y * fdbs + 638 * fdbs));
            // The header row starts at 178 + y. Each column divider sits 2 units left of the text
            // of its column, so headers and data in the same column share one x offset.
            g.DrawString(string.Format("时间"), new Font("宋体", 10 * fdbs), Brushes.Black, 10 * fdbs + x * fdbs, 181 * fdbs + y * fdbs);
            g.DrawLine(pen, new Point((68 + x) * fdbs, (178 + y) * fdbs), new Point((68 + x) * fdbs, (638 + y) * fdbs));
            g.DrawString(string.Format("HR(bmp)"), new Font("宋体", 10 * fdbs), Brushes.Black, 70 * fdbs + x * fdbs, 181 * fdbs + y * fdbs);
            g.DrawLine(pen, new Point(128 * fdbs + x * fdbs, 178 * fdbs + y * fdbs), new Point(128 * fdbs + x * fdbs, y * fdbs + 638 * fdbs));
            g.DrawString(string.Format("NN(ms)"), new Font("宋体", 10 * fdbs), Brushes.Black, 130 * fdbs + x * fdbs, 181 * fdbs + y * fdbs);
            g.DrawLine(pen, new Point(188 * fdbs + x * fdbs, 178 * fdbs + y * fdbs), new Point(188 * fdbs + x * fdbs, y * fdbs + 638 * fdbs));
            g.DrawString(string.Format("SDNN(ms)"), new Font("宋体", 10 * fdbs), Brushes.Black, 190 * fdbs + x * fdbs, 181 * fdbs + y * fdbs);
            g.DrawLine(pen, new Point(248 * fdbs + x * fdbs, 178 * fdbs + y * fdbs), new Point(248 * fdbs + x * fdbs, y * fdbs + 638 * fdbs));
            g.DrawString(string.Format("SDANN(ms)"), new Font("宋体", 10 * fdbs), Brushes.Black, 250 * fdbs + x * fdbs, 181 * fdbs + y * fdbs);
            g.DrawLine(pen, new Point(318 * fdbs + x * fdbs, 178 * fdbs + y * fdbs), new Point(318 * fdbs + x * fdbs, y * fdbs + 638 * fdbs));
            g.DrawString(string.Format("RMSSD(ms)"), new Font("宋体", 10 * fdbs), Brushes.Black, 320 * fdbs + x * fdbs, 181 * fdbs + y * fdbs);
            g.DrawLine(pen, new Point(388 * fdbs + x * fdbs, 178 * fdbs + y * fdbs), new Point(388 * fdbs + x * fdbs, y * fdbs + 638 * fdbs));
            g.DrawString(string.Format("SDNNindex(ms)"), new Font("宋体", 10 * fdbs), Brushes.Black, 390 * fdbs + x * fdbs, 181 * fdbs + y * fdbs);
            g.DrawLine(pen, new Point(488 * fdbs + x * fdbs, 178 * fdbs + y * fdbs), new Point(488 * fdbs + x * fdbs, y * fdbs + 638 * fdbs));
            g.DrawString(string.Format("SDSD(ms)"), new Font("宋体", 10 * fdbs), Brushes.Black, 490 * fdbs + x * fdbs, 181 * fdbs + y * fdbs);
            g.DrawLine(pen, new Point(558 * fdbs + x * fdbs, 178 * fdbs + y * fdbs), new Point(558 * fdbs + x * fdbs, y * fdbs + 638 * fdbs));
            g.DrawString(string.Format("NN50(个)"), new Font("宋体", 10 * fdbs), Brushes.Black, 560 * fdbs + x * fdbs, 181 * fdbs + y * fdbs);
            g.DrawLine(pen, new Point(628 * fdbs + x * fdbs, 178 * fdbs + y * fdbs), new Point(628 * fdbs + x * fdbs, y * fdbs + 638 * fdbs));
            g.DrawString(string.Format("PNN50(50%)"), new Font("宋体", 10 * fdbs), Brushes.Black, 630 * fdbs + x * fdbs, 181 * fdbs + y * fdbs);
            g.DrawLine(pen, new Point(780 * fdbs + x * fdbs, 80 * fdbs + y * fdbs), new Point(780 * fdbs + x * fdbs, y * fdbs + 638 * fdbs));
            // Twenty-eight rules 17 units apart, from 178 to 637 (+ y), bound 27 bands: the header
            // band and 26 data bands.
            for (int i = 0; i < 28; i++)
            {
                g.DrawLine(pen, new Point(x * fdbs, 178 * fdbs + y * fdbs + i * 17 * fdbs), new Point(780 * fdbs + x * fdbs, 178 * fdbs + y * fdbs + i * 17 * fdbs));
            }
            // Row i's text is drawn at 196 + 17*i, 1 unit below rule i + 1, so data row 0 fills
            // the band just under the header. Only r.xlby[0] through r.xlby[25] are read.
            for (int i = 0; i < 26; i++)
            {
                g.DrawString(string.Format("{0}", r.xlby[i].sj), new Font("宋体", 11 * fdbs), Brushes.Black, 10 * fdbs + x * fdbs, 196 * fdbs + y * fdbs + i * 17 * fdbs);
                g.DrawString(string.Format("{0}", r.xlby[i].Hr), new Font("宋体", 11 * fdbs), Brushes.Black, 70 * fdbs + x * fdbs, 196 * fdbs + y * fdbs + i * 17 * fdbs);
                g.DrawString(string.Format("{0}", r.xlby[i].Nn), new Font("宋体", 11 * fdbs), Brushes.Black, 130 * fdbs + x * fdbs, 196 * fdbs + y * fdbs + i * 17 * fdbs);
                g.DrawString(string.Format("{0}", r.xlby[i].Sdnn), new Font("宋体", 11 * fdbs), Brushes.Black, 190 * fdbs + x * fdbs, 196 * fdbs + y * fdbs + i * 17 * fdbs);
                g.DrawString(string.Format("{0}", r.xlby[i].Sdann), new Font("宋体", 11 * fdbs), Brushes.Black, 250 * fdbs + x * fdbs, 196 * fdbs + y * fdbs + i * 17 * fdbs);
                g.DrawString(string.Format("{0}", r.xlby[i].Rmssd), new Font("宋体", 11 * fdbs), Brushes.Black, 320 * fdbs + x * fdbs, 196 * fdbs + y * fdbs + i * 17 * fdbs);
                g.DrawString(string.Format("{0}", r.xlby[i].Sdnni), new Font("宋体", 11 * fdbs), Brushes.Black, 390 * fdbs + x * fdbs, 196 * fdbs + y * fdbs + i * 17 * fdbs);
                g.DrawString(string.Format("{0}", r.xlby[i].Sdsd), new Font("宋体", 11 * fdbs), Brushes.Black, 490 * fdbs + x * fdbs, 196 * fdbs + y * fdbs + i * 17 * fdbs);
                g.DrawString(string.Format("{0}", r.xlby[i].Nn50), new Font("宋体", 11 * fdbs), Brushes.Black, 560 * fdbs + x * fdbs, 196 * fdbs + y * fdbs + i * 17 * fdbs);
                g.DrawString(string.Format("{0}", r.xlby[i].Pnn50), new Font("宋体", 11 * fdbs), Brushes.Black, 630 * fdbs + x * fdbs, 196 * fdbs + y * fdbs + i * 17 * fdbs);
            }
            // The legend starts at 660 + y, below the table's bottom edge at 638 + y, and steps 20
            // units per line down to 900 + y. Continuation lines are indented by leading spaces
            // inside the strings, not by a larger x.
            g.DrawString(string.Format("说明：HR:正常心搏的心率."), new Font("宋体", 10 * fdbs), Brushes.Black, 10 * fdbs + x * fdbs, 660 * fdbs + y * fdbs);
            g.DrawString(string.Format("NN:正常心搏的RR间期."), new Font("宋体", 10 * fdbs), Brushes.Black, 50 * fdbs + x * fdbs, 680 * fdbs + y * fdbs);
            g.DrawString(string.Format("SDNN:全部正常窦性心搏间期（NN）的标准差."), new Font("宋体", 10 * fdbs), Brushes.Black, 50 * fdbs + x * fdbs, 700 * fdbs + y * fdbs);
            g.DrawString(string.Format("SDANN:全程按五分钟分成连续的时间段，每个时间段的平均值的标准差."), new Font("宋体", 10 * fdbs), Brushes.Black, 50 * fdbs + x * fdbs, 720 * fdbs + y * fdbs);
            g.DrawString(string.Format("      年龄为20至49岁参考值：40-240（ms）；年龄为50至69岁参考值：40-185（ms）."), new Font("宋体", 10 * fdbs), Brushes.Black, 50 * fdbs + x * fdbs, 740 * fdbs + y * fdbs);
            g.DrawString(string.Format("RMSSD:全程相邻NN间期差的均方根值."), new Font("宋体", 10 * fdbs), Brushes.Black, 50 * fdbs + x * fdbs, 760 * fdbs + y * fdbs);
            g.DrawString(string.Format("      年龄为20至49岁参考值：9-92（ms）；年龄为50至69岁参考值：8.4-104（ms）."), new Font("宋体", 10 * fdbs), Brushes.Black, 50 * fdbs + x * fdbs, 780 * fdbs + y * fdbs);
            g.DrawString(string.Format("SDNN index:全程每5分钟的NN间期标准差的平均值."), new Font("宋体", 10 * fdbs), Brushes.Black, 50 * fdbs + x * fdbs, 800 * fdbs + y * fdbs);
            g.DrawString(string.Format("SDSD:全部相邻NN间期差的标准差."), new Font("宋体", 10 * fdbs), Brushes.Black, 50 * fdbs + x * fdbs, 820 * fdbs + y * fdbs);
            g.DrawString(string.Format("NN50:相邻NN间期之差大于50ms的心搏数量."), new Font("宋体", 10 * fdbs), Brushes.Black, 50 * fdbs + x * fdbs, 840 * fdbs + y * fdbs);
            g.DrawString(string.Format("     年龄为20至49岁参考值：1-159（个）；年龄为50至69岁参考值：1-108（个）."), new Font("宋体", 10 * fdbs), Brushes.Black, 50 * fdbs + x * fdbs, 860 * fdbs + y * fdbs);
            g.DrawString(string.Format("PNN50:NN50与总NN间期个数的百分比."), new Font("宋体", 10 * fdbs), Brushes.Black, 50 * fdbs + x * fdbs, 880 * fdbs + y * fdbs);
            g.DrawString(string.Format("      年龄为20至49岁参考值：0.21-54（%）；年龄为50至69岁参考值：0.23-36（%）."), new Font("宋体", 10 * fdbs), Brushes.Black, 50 * fdbs + x * fdbs, 900 * fdbs + y * fdbs);
            // The footer rule at 1100*fdbs and the label at 1105*fdbs match the footer position of
            // PaintXdccpd's first page.
            g.DrawLine(pen, new Point(x * fdbs, 1050 * fdbs + y * fdbs), new Point(780 * fdbs + x * fdbs, 1050 * fdbs + y * fdbs));
            g.DrawString(string.Format("心率变异分析"), new Font("宋体", 10 * fdbs), Brushes.Black, x * fdbs, 1055 * fdbs + y * fdbs);
        }
    }
}
