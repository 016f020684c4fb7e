/*
 * Draws an English Holter arrhythmia statistics page as a new 2460 by 3420 bitmap and returns it.
 * It writes the title block and recording date, then a ruled table whose 26 rows come from r.xlsc.
 * Under those rows it adds a per-thousand row and a Tot24 row, computed from the same rows and the
 * beat count r.dtxd.Xbgs. Below that it builds an event table sized by r.xdpd.Count, with each
 * time offset from p.StartTime. All positions are absolute pixels built from the X, Y1 and Y
 * offsets, 51-pixel rows and 165-pixel columns, and r and p are only read.
 */
using System;
using System.Linq;
using System.Drawing;
using braderex.Model.ECG;

namespace braderex.ECGDAL
{
    public partial class PaintReport
    {
        /// <summary>
        /// Needs r.xlsc with at least 26 entries, r.dtxd and r.xdpd set, and a Graphics g whose
        /// resolution the new bitmap takes on. Each call creates and returns a fresh bitmap.
        /// </summary>
        public Image EN_XlscImg(ReportModel r, EcgPatientModel p, string Header, Graphics g)
        {
            // The Graphics argument only sets the bitmap's resolution. The next line replaces g
            // with a Graphics over this bitmap, so every later call draws onto img and not onto
            // the caller's surface.
            Image img = new Bitmap(2460, 3420,g);
            g = Graphics.FromImage(img);

            // X is the left margin. Y1 and Y are vertical offsets added to most y coordinates, so
            // changing them moves the table blocks down or up together.
            int X = 60, Y1 = 150, Y = 60;

            // The two title lines use fixed x positions rather than X, so changing X moves the
            // tables but not these lines.
            g.DrawString(string.Format("{0}", Header), new Font("宋体", 45), Brushes.Black, 750, 90);
            g.DrawString(string.Format("Multi lead synchronous long-term HOLTER dynamic ECG report"), new Font("宋体", 45), Brushes.Black, 420, 90 * 2);
            // The year and month markers in Jlrq become dashes and the day marker is dropped,
            // which gives a dash-separated date at the top right.
            g.DrawString(string.Format("Date:{0}", r.dtxd.Jlrq.Replace("年", "-").Replace("月", "-").Replace("日", "")), new Font("宋体", 33), Brushes.Black, X + 1500, 90 * 2 + Y1);
            g.DrawString(string.Format("Arrhythmia Statistics"), new Font("宋体", 30), Brushes.Black, X + 900, 240 + Y1 + Y);

            // Header cells sit in 165-pixel columns starting at X, where column k spans X + 165k
            // to X + 165(k+1), and each label is inset 15 or 30 pixels. LP is in the thirteenth
            // column, which runs on to X + 2340 and so is wider.
            g.DrawString(string.Format("Time"), new Font("宋体", 30), Brushes.Black, X + 30, 294 + Y1 + Y);
            g.DrawString(string.Format("Min"), new Font("宋体", 30), Brushes.Black, X + 30 + 165, 294 + Y1 + Y);
            g.DrawString(string.Format("Ave"), new Font("宋体", 30), Brushes.Black, X + 30 + 330, 294 + Y1 + Y);
            g.DrawString(string.Format("Max"), new Font("宋体", 30), Brushes.Black, X + 30 + 495, 294 + Y1 + Y);
            g.DrawString(string.Format("AP"), new Font("宋体", 30), Brushes.Black, X + 15 + 660, 294 + Y1 + Y);
            g.DrawString(string.Format("APP"), new Font("宋体", 30), Brushes.Black, X + 15 + 660 + 165, 294 + Y1 + Y);
            g.DrawString(string.Format("APB"), new Font("宋体", 30), Brushes.Black, X + 660+ 330, 294 + Y1 + Y);
            g.DrawString(string.Format("APT"), new Font("宋体", 30), Brushes.Black, X + 660 + 330 + 165, 294 + Y1 + Y);
            g.DrawString(string.Format("VE"), new Font("宋体", 30), Brushes.Black, X + 15 + 660 + 330 + 330, 294 + Y1 + Y);
            g.DrawString(string.Format("VEP"), new Font("宋体", 30), Brushes.Black, X + 15 + 660 + 330 + 330 + 165, 294 + Y1 + Y);
            g.DrawString(string.Format("VEB"), new Font("宋体", 30), Brushes.Black, X + 15 + 660 + 330 + 330 + 330, 294 + Y1 + Y);
            g.DrawString(string.Format("VET"), new Font("宋体", 30), Brushes.Black, X + 15 + 660 + 330 + 330 + 330 + 165, 294 + Y1 + Y);
            g.DrawString(string.Format("LP"), new Font("宋体", 30), Brushes.Black, X + 30 + 660 + 330 + 330 + 330 + 330, 294 + Y1 + Y);

            // Both ends lie at y = Y1 + 234, so this is a horizontal rule above the section title,
            // and it leaves out Y.
            g.DrawLine(pen, new Point(X, 234 + Y1), new Point(2340 + X, 90 * 2 + 54 + Y1));
            // Rule i sits at Y1 + Y + 234 + 51i. With Y1 = 150 and Y = 60 the first rule is at 495
            // and the thirtieth at 1974. The 29 bands between them hold the header, the 26 data
            // rows, the per-thousand row and the Tot24 row.
            for (int i = 1; i < 31; i++)
            {
                g.DrawLine(pen, new Point(X, Y1 + 234 + 17 * i * 3 + Y), new Point(2340 + X, Y1 + 234 + 17 * i * 3 + Y));
            }

            // There are thirteen vertical rules at X + 165i, with the last at X + 1980. The rule
            // after the loop closes the right edge at X + 2340, and both stop at Y1 + Y + 1767.
            for (int i = 0; i < 13; i++)
            {
                g.DrawLine(pen, new Point(X + i * 55 * 3, Y1 + 234 + 51 + Y), new Point(X + i * 55 * 3, Y1 + 1767 + Y));
            }
            g.DrawLine(pen, new Point(X + 2340, Y1 + 234 + 51 + Y), new Point(X + 2340, Y1 + 234 + 1320 + 156 + 57 + Y));
            // Exactly rows 0 to 25 of r.xlsc are read, and a shorter collection throws when
            // indexed past its end. Row i is drawn at Y1 + Y + 339 + 51i, three pixels below its
            // band's top rule.
            for (int i = 0; i < 26; i++)
            {
                g.DrawString(string.Format("{0}", r.xlsc[i].Sjd.ToString()), new Font("宋体", 33), Brushes.Black, X + 30, Y1 + 339 + i * 17 * 3 + Y);
                g.DrawString(string.Format("{0}", r.xlsc[i].Min.ToString()), new Font("宋体", 33), Brushes.Black, X + 30 + 165, Y1 + 339 + i * 17 * 3 + Y);
                g.DrawString(string.Format("{0}", r.xlsc[i].Avg.ToString()), new Font("宋体", 33), Brushes.Black, X + 30 + 330, Y1 + 339 + i * 17 * 3 + Y);
                g.DrawString(string.Format("{0}", r.xlsc[i].Max.ToString()), new Font("宋体", 33), Brushes.Black, X + 30 + 495, Y1 + 339 + i * 17 * 3 + Y);
                g.DrawString(string.Format("{0}", r.xlsc[i].Ssz.ToString()), new Font("宋体", 33), Brushes.Black, X + 30 + 660, Y1 + 339 + i * 17 * 3 + Y);
                g.DrawString(string.Format("{0}", r.xlsc[i].Sszcd.ToString()), new Font("宋体", 33), Brushes.Black, X + 30 + 660 + 165, Y1 + 339 + i * 17 * 3 + Y);
                g.DrawString(string.Format("{0}", r.xlsc[i].Ssel.ToString()), new Font("宋体", 33), Brushes.Black, X + 30 + 660 + 330, Y1 + 339 + i * 17 * 3 + Y);
                g.DrawString(string.Format("{0}", r.xlsc[i].Sssl.ToString()), new Font("宋体", 33), Brushes.Black, X + 30 + 660 + 330 + 165, Y1 + 339 + i * 17 * 3 + Y);
                g.DrawString(string.Format("{0}", r.xlsc[i].Sz.ToString()), new Font("宋体", 33), Brushes.Black, X + 30 + 660 + 330 + 330, Y1 + 339 + i * 17 * 3 + Y);
                g.DrawString(string.Format("{0}", r.xlsc[i].Szcd.ToString()), new Font("宋体", 33), Brushes.Black, X + 30 + 660 + 330 + 330 + 165, Y1 + 339 + i * 17 * 3 + Y);
                g.DrawString(string.Format("{0}", r.xlsc[i].Sel.ToString()), new Font("宋体", 33), Brushes.Black, X + 30 + 660 + 330 + 330 + 330, Y1 + 339 + i * 17 * 3 + Y);
                g.DrawString(string.Format("{0}", r.xlsc[i].Ssl.ToString()), new Font("宋体", 33), Brushes.Black, X + 30 + 660 + 330 + 330 + 330 + 165, Y1 + 339 + i * 17 * 3 + Y);
                g.DrawString(string.Format("{0}", r.xlsc[i].Cjx.ToString()), new Font("宋体", 33), Brushes.Black, X + 30 + 660 + 330 + 330 + 330 + 330, Y1 + 339 + i * 17 * 3 + Y);
            }
            // The per-thousand row uses index 26 and Tot24 uses index 27 on the same 51-pixel
            // pitch, just under the last data row.
            g.DrawString(string.Format("{0}", "‰"), new Font("宋体", 33), Brushes.Black, X + 21, Y1 + 342 + 26 * 17 * 3 + Y);

            g.DrawString(string.Format("{0}", "Tot24"), new Font("宋体", 33), Brushes.Black, X + 21 + 9, Y1 + 339 + 27 * 17 * 3 + Y);
            int sum = 0;
            // Each field goes through Convert.ToInt32, so a value that cannot convert throws. The
            // Min, Avg and Max columns print a fixed 0 in the per-thousand row and a nonzero-only
            // average in Tot24.
            int count = 0; for (int j = 0; j < 26; j++) { if (Convert.ToInt32(r.xlsc[j].Min) != 0) { count++; } sum = sum + Convert.ToInt32(r.xlsc[j].Min); }
            g.DrawString(string.Format("{0}", 0), new Font("宋体", 33), Brushes.Black, X + 195, Y1 + 339 + 26 * 17 * 3 + Y);
            g.DrawString(string.Format("{0}", count == 0 ? 0 : sum / count), new Font("宋体", 33), Brushes.Black, X + 195, Y1 + 339 + 27 * 17 * 3 + Y);
            // Hours whose Avg is zero add nothing to the sum and are not counted, so empty hours
            // do not pull the average down. For example, 60, 80 and 0 give 140 / 2 = 70. The
            // division is integer, so 141 / 2 shows 70, and a column of zeros shows 0.
            sum = 0; count = 0; for (int j = 0; j < 26; j++) { if (Convert.ToInt32(r.xlsc[j].Avg) != 0) { count++; } sum = sum + Convert.ToInt32(r.xlsc[j].Avg); }
            g.DrawString(string.Format("{0}", 0), new Font("宋体", 33), Brushes.Black, X + 360, Y1 + 339 + 26 * 17 * 3 + Y);
            g.DrawString(string.Format("{0}", count == 0 ? 0 : sum / count), new Font("宋体", 33), Brushes.Black, X + 360, Y1 + 339 + 27 * 17 * 3 + Y);
            sum = 0; count = 0; for (int j = 0; j < 26; j++) { if (Convert.ToInt32(r.xlsc[j].Max) != 0) { count++; } sum = sum + Convert.ToInt32(r.xlsc[j].Max); }
            g.DrawString(string.Format("{0}", 0), new Font("宋体", 33), Brushes.Black, X + 525, Y1 + 339 + 26 * 17 * 3 + Y);
            g.DrawString(string.Format("{0}", count == 0 ? 0 : sum / count), new Font("宋体", 33), Brushes.Black, X + 525, Y1 + 339 + 27 * 17 * 3 + Y);
            // The nine count columns from AP to LP are plain sums over all 26 rows. Unlike Min,
            // Avg and Max, no zero rows are skipped.
            sum = 0; for (int j = 0; j < 26; j++) { sum = sum + Convert.ToInt32(r.xlsc[j].Ssz); }
            // This row shows the 26-row count per thousand beats (Xbgs), so 245 in 98000 beats
            // prints 2.5. The next line prints the raw sum as the Tot24 value.
            g.DrawString(string.Format("{0}", Math.Round(Convert.ToDouble(sum) * 1000 / Convert.ToDouble(r.dtxd.Xbgs), 2)), new Font("宋体", 33), Brushes.Black, X + 690, Y1 + 339 + 26 * 17 * 3 + Y);
            g.DrawString(string.Format("{0}", sum), new Font("宋体", 33), Brushes.Black, X + 690, Y1 + 339 + 27 * 17 * 3 + Y);
            sum = 0; for (int j = 0; j < 26; j++) { sum = sum + Convert.ToInt32(r.xlsc[j].Sszcd); }
            // Each remaining column follows the same pattern: a sum, then its per-thousand value
            // against Xbgs in row 26, then the raw sum in row 27 at X + 30 + 165k. If Xbgs is
            // zero, the double division gives infinity or NaN rather than throwing, and that text
            // is drawn.
            g.DrawString(string.Format("{0}", Math.Round(Convert.ToDouble(sum) * 1000 / Convert.ToDouble(r.dtxd.Xbgs), 2)), new Font("宋体", 33), Brushes.Black, X + 30 + 825, Y1 + 339 + 26 * 17 * 3 + Y);
            g.DrawString(string.Format("{0}", sum), new Font("宋体", 33), Brushes.Black, X + 30 + 825, Y1 + 339 + 27 * 17 * 3 + Y);
            sum = 0; for (int j = 0; j < 26; j++) { sum = sum + Convert.ToInt32(r.xlsc[j].Ssel); }
            g.DrawString(string.Format("{0}", Math.Round(Convert.ToDouble(sum) * 1000 / Convert.ToDouble(r.dtxd.Xbgs), 2)), new Font("宋体", 33), Brushes.Black, X + 30 + 990, Y1 + 339 + 26 * 17 * 3 + Y);
            g.DrawString(string.Format("{0}", sum), new Font("宋体", 33), Brushes.Black, X + 30 + 990, Y1 + 339 + 27 * 17 * 3 + Y);
            sum = 0; for (int j = 0; j < 26; j++) { sum = sum + Convert.ToInt32(r.xlsc[j].Sssl); }
            g.DrawString(string.Format("{0}", Math.Round(Convert.ToDouble(sum) * 1000 / Convert.ToDouble(r.dtxd.Xbgs), 2)), new Font("宋体", 33), Brushes.Black, X + 30 + 1155, Y1 + 339 + 26 * 17 * 3 + Y);
            g.DrawString(string.Format("{0}", sum), new Font("宋体", 33), Brushes.Black, X + 30 + 1155, Y1 + 339 + 27 * 17 * 3 + Y);
            sum = 0; for (int j = 0; j < 26; j++) { sum = sum + Convert.ToInt32(r.xlsc[j].Sz); }
            g.DrawString(string.Format("{0}", Math.Round(Convert.ToDouble(sum) * 1000 / Convert.ToDouble(r.dtxd.Xbgs), 2)), new Font("宋体", 33), Brushes.Black, X + 30 + 1320, Y1 + 339 + 26 * 17 * 3 + Y);
            g.DrawString(string.Format("{0}", sum), new Font("宋体", 33), Brushes.Black, X + 30 + 1320, Y1 + 339 + 27 * 17 * 3 + Y);
            sum = 0; for (int j = 0; j < 26; j++) { sum = sum + Convert.ToInt32(r.xlsc[j].Szcd); }
            g.DrawString(string.Format("{0}", Math.Round(Convert.ToDouble(sum) * 1000 / Convert.ToDouble(r.dtxd.Xbgs), 2)), new Font("宋体", 33), Brushes.Black, X + 30 + 1485, Y1 + 339 + 26 * 17 * 3 + Y);
            g.DrawString(string.Format("{0}", sum), new Font("宋体", 33), Brushes.Black, X + 30 + 1485, Y1 + 339 + 27 * 17 * 3 + Y);
            sum = 0; for (int j = 0; j < 26; j++) { sum = sum + Convert.ToInt32(r.xlsc[j].Sel); }
            g.DrawString(string.Format("{0}", Math.Round(Convert.ToDouble(sum) * 1000 / Convert.ToDouble(r.dtxd.Xbgs), 2)), new Font("宋体", 33), Brushes.Black, X + 30 + 1650, Y1 + 339 + 26 * 17 * 3 + Y);
            g.DrawString(string.Format("{0}", sum), new Font("宋体", 33), Brushes.Black, X + 30 + 1650, Y1 + 339 + 27 * 17 * 3 + Y);
            sum = 0; for (int j = 0; j < 26; j++) { sum = sum + Convert.ToInt32(r.xlsc[j].Ssl); }
            g.DrawString(string.Format("{0}", Math.Round(Convert.ToDouble(sum) * 1000 / Convert.ToDouble(r.dtxd.Xbgs), 2)), new Font("宋体", 33), Brushes.Black, X + 30 + 1815, Y1 + 339 + 26 * 17 * 3 + Y);
            g.DrawString(string.Format("{0}", sum), new Font("宋体", 33), Brushes.Black, X + 30 + 1815, Y1 + 339 + 27 * 17 * 3 + Y);
            sum = 0; for (int j = 0; j < 26; j++) { sum = sum + Convert.ToInt32(r.xlsc[j].Cjx); }
            g.DrawString(string.Format("{0}", Math.Round(Convert.ToDouble(sum) * 1000 / Convert.ToDouble(r.dtxd.Xbgs), 2)), new Font("宋体", 33), Brushes.Black, X + 30 + 1980, Y1 + 339 + 26 * 17 * 3 + Y);
            g.DrawString(string.Format("{0}", sum), new Font("宋体", 33), Brushes.Black, X + 30 + 1980, Y1 + 339 + 27 * 17 * 3 + Y);

            // The events section applies Y only to its title, while its grid and text use Y1
            // alone. Changing Y therefore moves this title but not the table below it.
            g.DrawString(string.Format("ECG Events"), new Font("宋体", 30), Brushes.Black, X + 900, Y1 + 1860 + Y);
            // Count + 2 rules make one header band plus one band per event. For 3 events the rules
            // fall at Y1 + 1980 plus 0, 51, 102, 153 and 204. With no events only the header band
            // is drawn.
            for (int i = 0; i < r.xdpd.Count + 2; i++)
            {
                g.DrawLine(pen, new Point(X, 1980 + Y1 + i * 17 * 3), new Point(2340 + X, 1980 + Y1 + i * 17 * 3));
            }
            // These three vertical rules span Count + 1 bands. The one at X + 900 splits the table
            // into a time column and an event-name column.
            g.DrawLine(pen, new Point(X, 1980 + Y1), new Point(X, 1980 + Y1 + 17 * (r.xdpd.Count + 1) * 3));
            g.DrawLine(pen, new Point(X + 900, 1980 + Y1), new Point(X + 900, 1980 + Y1 + 17 * (r.xdpd.Count + 1) * 3));
            g.DrawLine(pen, new Point(X + 2340, 1980 + Y1), new Point(X + 2340, 1980 + Y1 + 17 * (r.xdpd.Count + 1) * 3));
            g.DrawString(string.Format("{0}", "Time"), new Font("宋体", 33), Brushes.Black, X + 30, Y1 + 1980 + 6);
            g.DrawString(string.Format("{0}", "Events"), new Font("宋体", 33), Brushes.Black, X + 1530, Y1 + 1980 + 6);
            for (int i = 0; i < r.xdpd.Count; i++)
            {
                // bxqd divided by 100 is passed to AddSeconds as seconds after p.StartTime, so
                // 360000 gives 3600 seconds, one hour later. If bxqd is an integer type, the
                // division truncates before the conversion. The format puts literal year, month,
                // day, hour, minute and second characters between the fields.
                g.DrawString(string.Format("{0}", p.StartTime.AddSeconds(Convert.ToDouble(r.xdpd[i].bxqd / 100)).ToString("yyyy年MM月dd日HH时mm分ss秒")), new Font("宋体", 33), Brushes.Black, X + 30, Y1 + 1980 + 6 + 51 + i * 17 * 3);
                g.DrawString(string.Format("{0}", r.xdpd[i].zdmc), new Font("宋体", 33), Brushes.Black, X + 915 + 30, Y1 + 1980 + 6 + 51 + i * 17 * 3);
            }
            // This footer rule sits at Y1 + 3141, which is 3291 with Y1 = 150, and its position
            // does not depend on r.xdpd.Count. With 22 or more events, the event table's last rule
            // lies below it.
            g.DrawLine(pen, new Point(X, 234 + Y1 + 2907), new Point(2340 + X, 234 + Y1 + 2907));

            g.DrawString(string.Format("Arrhythmia、Events"), new Font("宋体", 30), Brushes.Black, X, Y1 + 3165);
            g.DrawImage(img,0,0,0,0);

            // The returned bitmap is the one that every drawing call above wrote to.
            return img;
        }
    }
}
