/*
 * Draws one page of an English-labelled twelve-lead ST-T chart onto a supplied Graphics surface.
 * EN_PrintXdccpd takes twelve consecutive r.xdccpd entries for page n, parses 800
 * semicolon-separated samples from each, and joins them with the class's pen around a fixed
 * baseline. It then writes the header, title, name, timestamp, scale note and footer, and lays a
 * dotted grid and grey dots over the trace area. Every coordinate and font size is multiplied by
 * fdbs, so one layout renders at any integer scale.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
namespace braderex.ECGDAL
{
   public partial class PaintReport
   {
       List<Point> pList = new List<Point>();
        /// <summary>
        /// Page n reads entries n*12 through n*12+11, so page 2 uses entries 24 to 35. Each
        /// HolterData needs at least 800 integer fields, or indexing or int.Parse throws out of
        /// this method.
        /// </summary>
        public void EN_PrintXdccpd(Model.ECG.ReportModel r, Model.ECG.EcgPatientModel p, string Header, Graphics g, int fdbs, int n)
        {
            // Footer offset. With fdbs 2 it is 100, so the page footer sits at 1055*2+100 = 2210.
            int footer = 50 * fdbs;
            int x = 5 * fdbs;
            int y = 120 * fdbs;
            // Only the first 800 slots are used, and each lead overwrites them. Each pass draws
            // only from points set in that same pass, so values from the previous lead never reach
            // the page.
            Point[] pointarr = new Point[9600];
            string[] xdccpd = r.xdccpd[n * 12].HolterData.Split(';');
            for (int i = 0; i < 800; i++)
            {
                pointarr[i] = new Point((i) * fdbs + x, 126 * fdbs - int.Parse(xdccpd[i]) / 2 * fdbs);
                if (i == 0)
                {
                    g.DrawString(string.Format("I"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, x, fdbs * 140);
                }
                else
                {
                    // From the second sample on, each point joins its predecessor, giving 799
                    // segments per lead.
                    g.DrawLine(pen, pointarr[i - 1], pointarr[i]);
                }
            }
            string[] xdccpd2 = r.xdccpd[n * 12 + 1].HolterData.Split(';');
            for (int i = 0; i < 800; i++)
            {
                // This lead scales before halving. With fdbs 2, sample i=10 of value 41 lands at x
                // = 10*2+10 = 30 and y = 206*2-2*41/2 = 371.
                pointarr[i] = new Point((fdbs) * i + x, 206 * fdbs - fdbs * int.Parse(xdccpd2[i]) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("II"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, x, fdbs * 221);
                }
                else
                {
                    g.DrawLine(pen, pointarr[i - 1], pointarr[i]);
                }
            }
            string[] xdccpd3 = r.xdccpd[n * 12 + 2].HolterData.Split(';');
            for (int i = 0; i < 800; i++)
            {
                // Leads III to V6 use the lead II formula with their own baselines: 286, 396, 476,
                // 556, 606, 686, 776, 866, 946 and 1026 times fdbs. Larger samples move the trace
                // up, since y grows downward.
                pointarr[i] = new Point(fdbs * i + x, fdbs * 286 - fdbs * int.Parse(xdccpd3[i]) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("III"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, x, fdbs * 302);
                }
                else
                {
                    g.DrawLine(pen, pointarr[i - 1], pointarr[i]);
                }
            }
            string[] xdccpd4 = r.xdccpd[n * 12 + 3].HolterData.Split(';');
            for (int i = 0; i < 800; i++)
            {
                pointarr[i] = new Point(fdbs * i + x, fdbs * 396 - fdbs * int.Parse(xdccpd4[i]) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("AVF"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, x, fdbs * 383);
                }
                else
                {
                    g.DrawLine(pen, pointarr[i - 1], pointarr[i]);
                }
            }
            string[] xdccpd5 = r.xdccpd[n * 12 + 4].HolterData.Split(';');
            for (int i = 0; i < 800; i++)
            {
                pointarr[i] = new Point(fdbs * i + x, fdbs * 476 - fdbs * int.Parse(xdccpd5[i]) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("AVL"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, x, fdbs * 464);
                }
                else
                {
                    g.DrawLine(pen, pointarr[i - 1], pointarr[i]);
                }
            }
            string[] xdccpd6 = r.xdccpd[n * 12 + 5].HolterData.Split(';');
            for (int i = 0; i < 800; i++)
            {
                pointarr[i] = new Point(fdbs * i + x, fdbs * 556 - fdbs * int.Parse(xdccpd6[i]) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("AVR"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, x, fdbs * 545);
                }
                else
                {
                    g.DrawLine(pen, pointarr[i - 1], pointarr[i]);
                }
            }
            string[] xdccpd7 = r.xdccpd[n * 12 + 6].HolterData.Split(';');
            for (int i = 0; i < 800; i++)
            {
                pointarr[i] = new Point(fdbs * i + x, fdbs * 606 - fdbs * int.Parse(xdccpd7[i]) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("V1"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, x, fdbs * 626);
                }
                else
                {
                    g.DrawLine(pen, pointarr[i - 1], pointarr[i]);
                }
            }
            string[] xdccpd8 = r.xdccpd[n * 12 + 7].HolterData.Split(';');
            for (int i = 0; i < 800; i++)
            {
                pointarr[i] = new Point(fdbs * i + x, fdbs * 686 - fdbs * int.Parse(xdccpd8[i]) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("V2"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, x, fdbs * 707);
                }
                else
                {
                    g.DrawLine(pen, pointarr[i - 1], pointarr[i]);
                }
            }
            string[] xdccpd9 = r.xdccpd[n * 12 + 8].HolterData.Split(';');
            for (int i = 0; i < 800; i++)
            {
                pointarr[i] = new Point(fdbs * i + x, fdbs * 776 - fdbs * int.Parse(xdccpd9[i]) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("V3"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, x, fdbs * 788);
                }
                else
                {
                    g.DrawLine(pen, pointarr[i - 1], pointarr[i]);
                }
            }
            string[] xdccpd10 = r.xdccpd[n * 12 + 9].HolterData.Split(';');
            for (int i = 0; i < 800; i++)
            {
                pointarr[i] = new Point(fdbs * i + x, fdbs * 866 - fdbs * int.Parse(xdccpd10[i]) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("V4"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, x, fdbs * 869);
                }
                else
                {
                    g.DrawLine(pen, pointarr[i - 1], pointarr[i]);
                }
            }
            string[] xdccpd11 = r.xdccpd[n * 12 + 10].HolterData.Split(';');
            for (int i = 0; i < 800; i++)
            {
                pointarr[i] = new Point(fdbs * i + x, fdbs * 946 - fdbs * int.Parse(xdccpd11[i]) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("V5"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, x, fdbs * 950);
                }
                else
                {
                    g.DrawLine(pen, pointarr[i - 1], pointarr[i]);
                }
            }
            string[] xdccpd12 = r.xdccpd[n * 12 + 11].HolterData.Split(';');
            for (int i = 0; i < 800; i++)
            {
                pointarr[i] = new Point(fdbs * i + x, fdbs * 1026 - fdbs * int.Parse(xdccpd12[i]) / 2);
                if (i == 0)
                {
                    g.DrawString(string.Format("V6"), new Font("宋体", 12 * fdbs, FontStyle.Bold), Brushes.Black, x, fdbs * 1031);
                }
                else
                {
                    g.DrawLine(pen, pointarr[i - 1], pointarr[i]);
                }
            }
            // Dotted pen for the grid lines. Its width stays 1 and is not scaled by fdbs.
            Pen penxx = new Pen(Color.Black, 1);
            penxx.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            // Header and title sit at fixed scaled x positions; the text is not measured or
            // centred.
            g.DrawString(string.Format("{0}", Header), new Font("宋体", fdbs * 15), Brushes.Black, fdbs * 250, fdbs * 30);
            g.DrawString(string.Format("Multi lead synchronous long-term HOLTER dynamic ECG report"), new Font("宋体", fdbs * 15), Brushes.Black, fdbs * 140, fdbs * 60);
            g.DrawString(string.Format("Name:{0}", p.Name), new Font("宋体", fdbs * 12), Brushes.Black, x, fdbs * 100 + fdbs);
            // The timestamp is StartTime plus the first lead's Bxqd divided by 100, taken as
            // seconds. For example, Bxqd 360000 gives one hour after StartTime.
            g.DrawString("Date" + p.StartTime.AddSeconds(Convert.ToDouble(r.xdccpd[n * 12].Bxqd / 100)), new Font("宋体", fdbs * 11), Brushes.Black, x + fdbs * 200, fdbs * 100);
            g.DrawString(string.Format("1mv=10mm(1:1)"), new Font("宋体", fdbs * 10), Brushes.Black, x, fdbs * 120);
            // Page numbers count from 1, so n=0 prints Page1.
            g.DrawString(string.Format("Page{0}", n + 1), new Font("宋体", fdbs * 12), Brushes.Black, x + fdbs * 750, fdbs * 1055 + footer);
            g.DrawString(string.Format("{0}", "ST-T Chart"), new Font("宋体", fdbs * 10), Brushes.Black, x, fdbs * 1055 + footer);
            // Vertical lines every 20*fdbs. The +1 makes the bound inclusive, so fdbs 1 gives 41
            // lines from 0 to 800, spanning all 800 samples.
            for (int i = 0; i < 800 * fdbs + 1; i += 20 * fdbs)
            {
                g.DrawLine(penxx, new Point(i + x, y), new Point(i + x, y + fdbs * 980));
            }
            // Horizontal lines likewise. For fdbs 1 there are 50 of them, at 0, 20, ..., 980 below
            // y.
            for (int i = 0; i < 980 * fdbs + 1; i += 20 * fdbs)
            {
                g.DrawLine(penxx, new Point(x, i + y), new Point(fdbs * 800 + x, i + y));
            }
            // Despite its name, this brush is mid grey, with 103 on every channel.
            SolidBrush redBrush = new SolidBrush(Color.FromArgb(103, 103, 103));

            // Dots every 4*fdbs in both directions. Rows stop before 980*fdbs while columns run
            // through 800*fdbs, so fdbs 1 gives 245 rows by 201 columns.
            for (int i = 0; i < 980 * fdbs; i += 4 * fdbs)
            {
                for (int j = 0; j < 804 * fdbs; j += 4 * fdbs)
                {
                    // Each dot is an ellipse fdbs wide and 2*fdbs tall, painted over the traces
                    // because this loop runs after them.
                    g.FillEllipse(redBrush, j + x, i + y, fdbs, 2 * fdbs);
                }
            }
        }
    }
}
