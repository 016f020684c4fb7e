/*
 * Renders a one-page heart rate variability report as a bitmap. The page has a title and patient
 * line, summary values from r.dtxd, a ruled table of 26 rows from r.xlby, explanatory notes with
 * reference ranges, and a footer rule. Every coordinate and font size is laid out on an 820 by
 * 1140 unit page and multiplied by fdbs, so the whole page scales uniformly. The passed Graphics
 * only supplies the resolution for the new bitmap. All drawing goes to a Graphics created on that
 * bitmap, which is what the method returns.
 */
using System.Drawing;
using System.Windows.Forms;
using braderex.Model.ECG;

namespace braderex.ECGDAL
{
    public partial class PaintReport
    {
        /// <summary>
        /// fdbs is the integer scale factor: with fdbs = 2 the bitmap is 1640 by 2280 pixels and a
        /// size-15 font becomes size 30. Header is drawn verbatim as the first title line.
        /// </summary>
        public Image XlbyImg(ReportModel r, EcgPatientModel p, string Header, Graphics g,int fdbs)
        {
            Image image = new Bitmap(fdbs * 820, fdbs * 1140, g);
            // g is rebound to the bitmap here, so the caller's Graphics is never drawn on; this
            // reassignment has to come before every draw call below.
            g = Graphics.FromImage(image);
            // middleX is the left margin and middle a vertical offset added to every y below the
            // title lines; both are in unscaled units and get multiplied by fdbs at each use.
            int middleX = 20;
            int middle = 50;
            // The two title lines sit at fixed x positions (300 and 205 units) rather than being
            // measured and centred, so a longer Header is not re-centred.
            g.DrawString(string.Format("{0}", Header), new Font("宋体", fdbs * 15), Brushes.Black, fdbs * 300, fdbs * 30);
            g.DrawString(string.Format("多导联同步长程HOLTER心率变异性分析"), new Font("宋体", fdbs * 15), Brushes.Black, fdbs * 205, fdbs * 60);
            // Patient name and examination date share one row at y = 60 + 50 = 110 units, with the
            // date 500 units right of the name.
            g.DrawString(string.Format("姓名：{0}", p.Name), new Font("宋体", fdbs * 11), Brushes.Black, fdbs * middleX, fdbs * 60 + middle * fdbs);
            g.DrawString(string.Format("检查日期：{0}", r.dtxd.Jlrq), new Font("宋体", fdbs * 11), Brushes.Black, fdbs * middleX + 500 * fdbs, fdbs * 60 + middle * fdbs);

            // Top border of the boxed area at y = 80 + 50 = 130 units, spanning x = 20 to 800.
            g.DrawLine(pen, new Point(middleX * fdbs, 80 * fdbs + middle * fdbs), new Point(780 * fdbs + middleX * fdbs, 80 * fdbs + middle * fdbs));
            g.DrawString(string.Format("心率变异"), new Font("宋体", fdbs * 12, FontStyle.Bold), Brushes.Black, fdbs * middleX + 10 * fdbs, fdbs * 95 + middle * fdbs);
            // Summary values form a grid with columns 10, 240 and 470 units past the margin and
            // rows at 125 and 150 plus the offset; the fourth and fifth values start the second
            // row.
            g.DrawString(string.Format("SDNN：{0}", r.dtxd.Sdnn), new Font("宋体", fdbs * 10), Brushes.Black, 10 * fdbs + fdbs * middleX, fdbs * 125 + middle * fdbs);
            g.DrawString(string.Format("SDANN index：{0}", r.dtxd.Sdannindex), new Font("宋体", fdbs * 10), Brushes.Black, 240 * fdbs + fdbs * middleX, fdbs * 125 + middle * fdbs);
            g.DrawString(string.Format("SDNN index：{0}", r.dtxd.Sdnnindex), new Font("宋体", fdbs * 10), Brushes.Black, 470 * fdbs + fdbs * middleX, fdbs * 125 + middle * fdbs);
            g.DrawString(string.Format("RMSSD：{0}", r.dtxd.Rmssd), new Font("宋体", fdbs * 10), Brushes.Black, 10 * fdbs + fdbs * middleX, fdbs * 150 + middle * fdbs);
            g.DrawString(string.Format("PNN50：{0}", r.dtxd.Pnn50), new Font("宋体", fdbs * 10), Brushes.Black, 240 * fdbs + fdbs * middleX, fdbs * 150 + middle * fdbs);

            // Left border of the box runs from y = 130 to 688 units; the right border drawn later
            // mirrors it at x = 800.
            g.DrawLine(pen, new Point(middleX * fdbs, 80 * fdbs + middle * fdbs), new Point(middleX * fdbs, middle * fdbs + 638 * fdbs));
            g.DrawString(string.Format("时间"), new Font("宋体", fdbs * 10), Brushes.Black, fdbs * middleX + 10 * fdbs, fdbs * 181 + middle * fdbs);
            // Column separators start at the table header (y = 228 units) rather than at the box
            // top, so they do not cross the summary block. Each header label sits 2 units right of
            // its separator, e.g. separator at 68 and label at 70.
            g.DrawLine(pen, new Point((68 + middleX) * fdbs, (178 + middle) * fdbs), new Point((68 + middleX) * fdbs, (638 + middle) * fdbs));
            g.DrawString(string.Format("HR(bmp)"), new Font("宋体", fdbs * 10), Brushes.Black, fdbs * middleX + 70 * fdbs, fdbs * 181 + middle * fdbs);
            g.DrawLine(pen, new Point(128 * fdbs + middleX * fdbs, 178 * fdbs + middle * fdbs), new Point(128 * fdbs + middleX * fdbs, middle * fdbs + 638 * fdbs));
            g.DrawString(string.Format("NN(ms)"), new Font("宋体", fdbs * 10), Brushes.Black, fdbs * middleX + 130 * fdbs, fdbs * 181 + middle * fdbs);
            g.DrawLine(pen, new Point(188 * fdbs + middleX * fdbs, 178 * fdbs + middle * fdbs), new Point(188 * fdbs + middleX * fdbs, middle * fdbs + 638 * fdbs));
            g.DrawString(string.Format("SDNN(ms)"), new Font("宋体", fdbs * 10), Brushes.Black, fdbs * middleX + 190 * fdbs, fdbs * 181 + middle * fdbs);
            g.DrawLine(pen, new Point(248 * fdbs + middleX * fdbs, 178 * fdbs + middle * fdbs), new Point(248 * fdbs + middleX * fdbs, middle * fdbs + 638 * fdbs));
            g.DrawString(string.Format("SDANN(ms)"), new Font("宋体", fdbs * 10), Brushes.Black, fdbs * middleX + 250 * fdbs, fdbs * 181 + middle * fdbs);
            g.DrawLine(pen, new Point(318 * fdbs + middleX * fdbs, 178 * fdbs + middle * fdbs), new Point(318 * fdbs + middleX * fdbs, middle * fdbs + 638 * fdbs));
            g.DrawString(string.Format("RMSSD(ms)"), new Font("宋体", fdbs * 10), Brushes.Black, fdbs * middleX + 320 * fdbs, fdbs * 181 + middle * fdbs);
            g.DrawLine(pen, new Point(388 * fdbs + middleX * fdbs, 178 * fdbs + middle * fdbs), new Point(388 * fdbs + middleX * fdbs, middle * fdbs + 638 * fdbs));
            g.DrawString(string.Format("SDNNindex(ms)"), new Font("宋体", fdbs * 10), Brushes.Black, fdbs * middleX + 390 * fdbs, fdbs * 181 + middle * fdbs);
            g.DrawLine(pen, new Point(488 * fdbs + middleX * fdbs, 178 * fdbs + middle * fdbs), new Point(488 * fdbs + middleX * fdbs, middle * fdbs + 638 * fdbs));
            g.DrawString(string.Format("SDSD(ms)"), new Font("宋体", fdbs * 10), Brushes.Black, fdbs * middleX + 490 * fdbs, fdbs * 181 + middle * fdbs);
            g.DrawLine(pen, new Point(558 * fdbs + middleX * fdbs, 178 * fdbs + middle * fdbs), new Point(558 * fdbs + middleX * fdbs, middle * fdbs + 638 * fdbs));
            g.DrawString(string.Format("NN50(个)"), new Font("宋体", fdbs * 10), Brushes.Black, fdbs * middleX + 560 * fdbs, fdbs * 181 + middle * fdbs);
            g.DrawLine(pen, new Point(628 * fdbs + middleX * fdbs, 178 * fdbs + middle * fdbs), new Point(628 * fdbs + middleX * fdbs, middle * fdbs + 638 * fdbs));
            g.DrawString(string.Format("PNN50(50%)"), new Font("宋体", fdbs * 10), Brushes.Black, fdbs * middleX + 630 * fdbs, fdbs * 181 + middle * fdbs);

            g.DrawLine(pen, new Point(780 * fdbs + middleX * fdbs, 80 * fdbs + middle * fdbs), new Point(780 * fdbs + middleX * fdbs, middle * fdbs + 638 * fdbs));
            // 28 horizontal rules, 17 units apart, run from y = 228 to 228 + 27 × 17 = 687 units,
            // forming 27 bands: one for the header labels and 26 for data rows, ending just above
            // the 688 bottom of the vertical lines.
            for (int i = 0; i < 28; i++)
            {
                g.DrawLine(pen, new Point(middleX * fdbs, 178 * fdbs + middle * fdbs + i * 17 * fdbs), new Point(780 * fdbs + middleX * fdbs, 178 * fdbs + middle * fdbs + i * 17 * fdbs));
            }
            // Reads entries 0 through 25 of r.xlby, one per band. Row i's text is at y = 246 + 17i
            // units, one unit below the rule that opens its band; for i = 0 that is 246, just
            // under the rule at 245. Each value's x matches its column's header label, so values
            // line up under their titles.
            for (int i = 0; i < 26; i++)
            {
                g.DrawString(string.Format("{0}", r.xlby[i].sj), new Font("宋体", fdbs * 11), Brushes.Black, fdbs * middleX + 10 * fdbs, fdbs * 196 + middle * fdbs + i * 17 * fdbs);
                g.DrawString(string.Format("{0}", r.xlby[i].Hr), new Font("宋体", fdbs * 11), Brushes.Black, fdbs * middleX + 70 * fdbs, fdbs * 196 + middle * fdbs + i * 17 * fdbs);
                g.DrawString(string.Format("{0}", r.xlby[i].Nn), new Font("宋体", fdbs * 11), Brushes.Black, fdbs * middleX + 130 * fdbs, fdbs * 196 + middle * fdbs + i * 17 * fdbs);
                g.DrawString(string.Format("{0}", r.xlby[i].Sdnn), new Font("宋体", fdbs * 11), Brushes.Black, fdbs * middleX + 190 * fdbs, fdbs * 196 + middle * fdbs + i * 17 * fdbs);
                g.DrawString(string.Format("{0}", r.xlby[i].Sdann), new Font("宋体", fdbs * 11), Brushes.Black, fdbs * middleX + 250 * fdbs, fdbs * 196 + middle * fdbs + i * 17 * fdbs);
                g.DrawString(string.Format("{0}", r.xlby[i].Rmssd), new Font("宋体", fdbs * 11), Brushes.Black, fdbs * middleX + 320 * fdbs, fdbs * 196 + middle * fdbs + i * 17 * fdbs);
                g.DrawString(string.Format("{0}", r.xlby[i].Sdnni), new Font("宋体", fdbs * 11), Brushes.Black, fdbs * middleX + 390 * fdbs, fdbs * 196 + middle * fdbs + i * 17 * fdbs);
                g.DrawString(string.Format("{0}", r.xlby[i].Sdsd), new Font("宋体", fdbs * 11), Brushes.Black, fdbs * middleX + 490 * fdbs, fdbs * 196 + middle * fdbs + i * 17 * fdbs);
                g.DrawString(string.Format("{0}", r.xlby[i].Nn50), new Font("宋体", fdbs * 11), Brushes.Black, fdbs * middleX + 560 * fdbs, fdbs * 196 + middle * fdbs + i * 17 * fdbs);
                g.DrawString(string.Format("{0}", r.xlby[i].Pnn50), new Font("宋体", fdbs * 11), Brushes.Black, fdbs * middleX + 630 * fdbs, fdbs * 196 + middle * fdbs + i * 17 * fdbs);
            }

            // Notes below the table start at y = 710 units and step down 20 units per line. The
            // first line begins 40 units further left than the rest because it carries the leading
            // label. Reference-range lines are indented by spaces inside their strings.
            g.DrawString(string.Format("说明：HR:正常心搏的心率."), new Font("宋体", fdbs * 10), Brushes.Black, fdbs * middleX + 10 * fdbs, fdbs * 660 + middle * fdbs);
            g.DrawString(string.Format("NN:正常心搏的RR间期."), new Font("宋体", fdbs * 10), Brushes.Black, fdbs * middleX + 50 * fdbs, fdbs * 680 + middle * fdbs);
            g.DrawString(string.Format("SDNN:全部正常窦性心搏间期（NN）的标准差."), new Font("宋体", fdbs * 10), Brushes.Black, fdbs * middleX + 50 * fdbs, fdbs * 700 + middle * fdbs);
            g.DrawString(string.Format("SDANN:全程按五分钟分成连续的时间段，每个时间段的平均值的标准差."), new Font("宋体", fdbs * 10), Brushes.Black, fdbs * middleX + 50 * fdbs, fdbs * 720 + middle * fdbs);
            g.DrawString(string.Format("      年龄为20至49岁参考值：40-240（ms）；年龄为50至69岁参考值：40-185（ms）."), new Font("宋体", fdbs * 10), Brushes.Black, fdbs * middleX + 50 * fdbs, fdbs * 740 + middle * fdbs);
            g.DrawString(string.Format("RMSSD:全程相邻NN间期差的均方根值."), new Font("宋体", fdbs * 10), Brushes.Black, fdbs * middleX + 50 * fdbs, fdbs * 760 + middle * fdbs);
            g.DrawString(string.Format("      年龄为20至49岁参考值：9-92（ms）；年龄为50至69岁参考值：8.4-104（ms）."), new Font("宋体", fdbs * 10), Brushes.Black, fdbs * middleX + 50 * fdbs, fdbs * 780 + middle * fdbs);
            g.DrawString(string.Format("SDNN index:全程每5分钟的NN间期标准差的平均值."), new Font("宋体", fdbs * 10), Brushes.Black, fdbs * middleX + 50 * fdbs, fdbs * 800 + middle * fdbs);
            g.DrawString(string.Format("SDSD:全部相邻NN间期差的标准差."), new Font("宋体", fdbs * 10), Brushes.Black, fdbs * middleX + 50 * fdbs, fdbs * 820 + middle * fdbs);
            g.DrawString(string.Format("NN50:相邻NN间期之差大于50ms的心搏数量."), new Font("宋体", fdbs * 10), Brushes.Black, fdbs * middleX + 50 * fdbs, fdbs * 840 + middle * fdbs);
            g.DrawString(string.Format("     年龄为20至49岁参考值：1-159（个）；年龄为50至69岁参考值：1-108（个）."), new Font("宋体", fdbs * 10), Brushes.Black, fdbs * middleX + 50 * fdbs, fdbs * 860 + middle * fdbs);
            g.DrawString(string.Format("PNN50:NN50与总NN间期个数的百分比."), new Font("宋体", fdbs * 10), Brushes.Black, fdbs * middleX + 50 * fdbs, fdbs * 880 + middle * fdbs);
            g.DrawString(string.Format("      年龄为20至49岁参考值：0.21-54（%）；年龄为50至69岁参考值：0.23-36（%）."), new Font("宋体", fdbs * 10), Brushes.Black, fdbs * middleX + 50 * fdbs, fdbs * 900 + middle * fdbs);

            // Footer rule at y = 1100 units with its caption 5 units below, still inside the
            // 1140-unit page height.
            g.DrawLine(pen, new Point(middleX * fdbs, 1050 * fdbs + middle * fdbs), new Point(780 * fdbs + middleX * fdbs, 1050 * fdbs + middle * fdbs));
            g.DrawString(string.Format("心率变异分析"), new Font("宋体", fdbs * 10), Brushes.Black, fdbs * middleX, fdbs * 1055 + middle * fdbs);

            g.DrawImage(image, 0, 0,0,0);

            return image;
        }
    }
}
