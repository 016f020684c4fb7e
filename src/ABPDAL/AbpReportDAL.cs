/*
 * Turns a list of ambulatory blood-pressure readings into day, night and 24-hour statistics, then
 * draws them with the patient's details as three report pages through GDI+. CountDayNight walks
 * the list to sort each reading into day (hours 6 to 21) or night. It fills the shared report
 * model r and the private totals, then derives averages, load percentages, variation coefficients
 * and text verdicts. The summary and trend pages call it before drawing because they read their
 * figures from r, while the data-table pages read only the list and the patient. Each page has two
 * forms: one draws onto the caller's Graphics, and the other draws onto a new 850 by 1180 bitmap
 * and returns it. All pages share one frame: a rule under the title at y 70 and a footer rule at y
 * 1130 with the page name and number.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using braderex.Model.ABP;
using System.Drawing.Imaging;
using System.Windows.Forms;
namespace braderex.ABPDAL
{
    /// <summary>
    /// An instance carries the figures from its last CountDayNight call until the next one. A page
    /// method that draws from r must therefore run that call first on the same instance, as the
    /// summary and trend methods do.
    /// </summary>
    public class AbpReportDAL
    {
        /// <summary>
        /// Report model written by CountDayNight and read by the page drawers. ParameterAssignment
        /// swaps in a new instance on every run, so no figure from a previous list survives into
        /// the next report.
        /// </summary>
        private Abp_ReportModel r = new Abp_ReportModel();
        /// <summary>
        /// Thin black pen for every rule and grid line on every page. The chart curves use their
        /// own coloured pens in PaintBloodChart.
        /// </summary>
        private Pen pen = new Pen(Color.Black, 0.5f);
        /// <summary>
        /// Running totals per period. The PP totals add SP minus DP for each reading. They give the
        /// period averages, and added together they give the 24-hour averages.
        /// </summary>
        private int DaySumSP;
        private int DaySumDP;
        private int DaySumBPM;
        private int DaySumPP;
        private int NightSumSP;
        private int NightSumDP;
        private int NightSumBPM;
        private int NightSumPP;
        /// <summary>
        /// Reading counts per period, and per period how many readings lie strictly above that
        /// period's load threshold: 140/90 by day and 125/80 by night.
        /// </summary>
        private int DayNum;
        private int DaySPLoadNum;
        private int DayDPLoadNum;
        private int NightNum;
        private int NightSPLoadNum;
        private int NightDPLoadNum;
        /// <summary>
        /// Sums of squared distances of each reading from the 24-hour mean. They give the standard
        /// deviation behind VarSP and VarDP.
        /// </summary>
        private double SPSumVar;
        private double DPSumVar;

        /// <summary>
        /// Starts the figures afresh for each run: counts, sums and maxima from 0, and every
        /// minimum from 999 so the first real reading below it takes its place.
        /// </summary>
        private void ParameterAssignment()
        {
            // A new model means fields that are only set under a condition, such as the day
            // averages when no day reading exists, start from the new instance's initial values
            // rather than from the last run's results.
            r = new Abp_ReportModel();
            DaySumSP = DaySumDP = DaySumBPM = DaySumPP = NightSumSP = NightSumDP = NightSumBPM = NightSumPP = 0;
            DayNum = DaySPLoadNum = DayDPLoadNum = NightNum = NightSPLoadNum = NightDPLoadNum = 0;
            // These sums must start at zero because the deviation loop in CountDayNight only adds
            // to them.
            SPSumVar = DPSumVar = 0;
            r.MinSP = 999;
            r.MinDP = 999;
            r.MinBPM = 999;
            r.MinPP = 999;
            r.DayMinSP = 999;
            r.DayMinDP = 999;
            r.DayMinBPM = 999;
            r.DayMinPP = 999;
            r.NightMinSP = 999;
            r.NightMinDP = 999;
            r.NightMinBPM = 999;
            r.NightMinPP = 999;
        }
        /// <summary>
        /// Computes every statistic for the list into r and the private totals, and must run before
        /// any drawing that reads r. One pass sorts readings into periods and accumulates counts,
        /// extremes and totals. Averages and loads follow. When there is data, a second pass adds
        /// the squared deviations. The text verdicts are set last from the averages.
        /// </summary>
        private void CountDayNight(List<Abp_DataModel> list)
        {
            // Reset comes first because the rest of the method only accumulates. Without it, a
            // second call on the same instance would add to the previous list's totals.
            ParameterAssignment();
            foreach (var d in list)
            {
                // Only the hour matters. 05:59 has hour 5 and goes to night, 06:00 and 21:59 go to
                // day, and 22:00 goes to night, which matches the 6:00-22:00 and 22:00-06:00
                // headings on page 1.
                int tim = Convert.ToDateTime(d.MeasureTIme).Hour;
                if (tim > 5 && tim < 22)
                {
                    DayNum++;
                    // Day load counts only readings strictly above 140 systolic or 90 diastolic,
                    // so a reading of exactly 140/90 adds to neither count.
                    if (d.SP > 140)
                    {
                        DaySPLoadNum++;
                    }
                    if (d.DP > 90)
                    {
                        DayDPLoadNum++;
                    }
                    // Each day reading checks all four maxima and all four minima independently,
                    // so one reading can set several of them at once.
                    if (d.SP> r.DayMaxSP)
                    {
                        r.DayMaxSP = d.SP;
                    }
                    if (d.DP > r.DayMaxDP)
                    {
                        r.DayMaxDP = d.DP;
                    }
                    if (d.HeartRate > r.DayMaxBPM)
                    {
                        r.DayMaxBPM = d.HeartRate;
                    }
                    // The PP fields hold the pulse pressure, systolic minus diastolic. For example,
                    // 120/80 gives 40. Pages 1 and 2 show them under their pulse-pressure headings.
                    if (d.SP - d.DP > r.DayMaxPP)
                    {
                        r.DayMaxPP = d.SP - d.DP;
                    }
                    // Minima start at 999 from ParameterAssignment, so a real reading below that
                    // replaces it. A period with no readings keeps 999, and the merge into the
                    // 24-hour minimum below depends on that.
                    if (r.DayMinSP > d.SP)
                    {
                        r.DayMinSP = d.SP;
                    }
                    if (r.DayMinDP > d.DP)
                    {
                        r.DayMinDP = d.DP;
                    }
                    if (r.DayMinBPM > d.HeartRate)
                    {
                        r.DayMinBPM = d.HeartRate;
                    }
                    if (r.DayMinPP > d.SP - d.DP)
                    {
                        r.DayMinPP = d.SP - d.DP;
                    }
                    // Totals are plain ints. The PP total uses the same SP minus DP value that the
                    // PP maximum and minimum checks use.
                    DaySumSP += d.SP;
                    DaySumDP += d.DP;
                    DaySumBPM += d.HeartRate;
                    // The running PP total feeds DayAvePP and, after it is combined with the night
                    // total, AvePP.
                    DaySumPP += d.SP- d.DP;
                }
                else
                {
                    // The night branch mirrors the day branch with lower strict load thresholds:
                    // above 125 systolic and above 80 diastolic.
                    NightNum++;
                    if (d.SP > 125)
                    {
                        NightSPLoadNum++;
                    }
                    if (d.DP > 80)
                    {
                        NightDPLoadNum++;
                    }
                    if (d.SP > r.NightMaxSP)
                    {
                        r.NightMaxSP = d.SP;
                    }
                    if (d.DP > r.NightMaxDP)
                    {
                        r.NightMaxDP = d.DP;
                    }
                    if (d.HeartRate > r.NightMaxBPM)
                    {
                        r.NightMaxBPM = d.HeartRate;
                    }
                    // Night pulse pressure uses the same SP minus DP value. For example, a 118/76
                    // reading gives 42 for the maximum, the minimum and the total.
                    if (d.SP - d.DP > r.NightMaxPP)
                    {
                        r.NightMaxPP = d.SP - d.DP;
                    }
                    if (r.NightMinSP > d.SP)
                    {
                        r.NightMinSP = d.SP;
                    }
                    if (r.NightMinDP > d.DP)
                    {
                        r.NightMinDP = d.DP;
                    }
                    if (r.NightMinBPM > d.HeartRate)
                    {
                        r.NightMinBPM = d.HeartRate;
                    }
                    if (r.NightMinPP > d.SP - d.DP)
                    {
                        r.NightMinPP = d.SP - d.DP;
                    }
                    // Night totals kept apart from day totals so each period has its own average,
                    // while the 24-hour figures add both.
                    NightSumSP += d.SP;
                    NightSumDP += d.DP;
                    NightSumBPM += d.HeartRate;
                    NightSumPP += d.SP- d.DP;
                }
            }
            // Both operands are ints, so period averages truncate: day SP readings 121, 122 and
            // 122 sum to 365 and give 121, not 121.67. The guard stops a period with no readings
            // from dividing by zero and leaves its averages and loads at the new model's initial
            // values.
            if (DayNum != 0)
            {
                r.DayAveSP= DaySumSP / DayNum; r.DayAveDP = DaySumDP / DayNum; r.DayAveBPM = DaySumBPM / DayNum; r.DayAvePP = DaySumPP / DayNum;
                // The count is converted to float before the multiply, so the load keeps its
                // fraction. 3 of 12 day readings above 140 gives 3 × 100 / 12 = 25, and 1 of 3
                // gives 33.33…, which the page rounds to 2 places.
                r.DayLoadSP = Convert.ToSingle(DaySPLoadNum)*100 / DayNum; r.DayLoadDP= Convert.ToSingle(DayDPLoadNum)*100 / DayNum;
            }
            if (NightNum != 0)
            {
                // Night averages truncate the same way as the day ones. Night DP readings 70, 71
                // and 71 sum to 212 and give 70.
                r.NightAveSP = NightSumSP / NightNum; r.NightAveDP = NightSumDP / NightNum; r.NightAveBPM = NightSumBPM / NightNum; r.NightAvePP = NightSumPP / NightNum;
                r.NightLoadSP = Convert.ToSingle(NightSPLoadNum) * 100 / NightNum; r.NightLoadDP = Convert.ToSingle(NightDPLoadNum) * 100 / NightNum;
            }
            // The 24-hour figures are derived only when at least one reading exists. Otherwise a
            // message box reports that no blood-pressure data was found, and the 24-hour fields
            // keep their reset values, for example 999 for each overall minimum.
            if (NightNum != 0 || DayNum != 0)
            {
                // The overall maximum is the larger of the two period maxima. A period with no
                // readings keeps its starting maximum, so any positive reading in the other period
                // wins.
                if (r.DayMaxSP > r.NightMaxSP)
                { r.MaxSP = r.DayMaxSP; }
                else { r.MaxSP = r.NightMaxSP; }
                if (r.DayMaxDP > r.NightMaxDP)
                { r.MaxDP = r.DayMaxDP; }
                else { r.MaxDP = r.NightMaxDP; }
                if (r.DayMaxBPM > r.NightMaxBPM)
                { r.MaxBPM = r.DayMaxBPM; }
                else { r.MaxBPM = r.NightMaxBPM; }
                if (r.DayMaxPP > r.NightMaxPP)
                { r.MaxPP = r.DayMaxPP; }
                else { r.MaxPP = r.NightMaxPP; }

                // When one period's minimum is 0, the other period's minimum is used. Otherwise
                // the smaller one wins. A period with no readings still holds 999, so the plain
                // comparison picks the other period: day 999 against night 104 gives 104.
                if (r.DayMinSP == 0)
                { r.MinSP = r.NightMinSP; }
                else if (r.NightMinSP == 0)
                { r.MinSP = r.DayMinSP; }
                else if ( r.DayMinSP > r.NightMinSP)
                { r.MinSP = r.NightMinSP; }
                else { r.MinSP = r.DayMinSP; }

                if (r.DayMinDP == 0)
                { r.MinDP = r.NightMinDP; }
                else if (r.NightMinDP == 0)
                { r.MinDP = r.DayMinDP; }
                else if (r.DayMinDP > r.NightMinDP)
                { r.MinDP = r.NightMinDP; }
                else { r.MinDP = r.DayMinDP; }

                if (r.DayMinBPM == 0)
                { r.MinBPM = r.NightMinBPM; }
                else if (r.NightMinBPM == 0)
                { r.MinBPM = r.DayMinBPM; }
                else if (r.DayMinBPM > r.NightMinBPM)
                { r.MinBPM = r.NightMinBPM; }
                else { r.MinBPM = r.DayMinBPM; }

                if (r.DayMinPP == 0)
                { r.MinPP = r.NightMinPP; }
                else if (r.NightMinPP == 0)
                { r.MinPP = r.DayMinPP; }
                else if (r.DayMinPP > r.NightMinPP)
                { r.MinPP = r.NightMinPP; }
                else { r.MinPP = r.DayMinPP; }

                // The 24-hour averages divide the pooled totals by all readings with the same
                // integer truncation, so they are weighted by reading count rather than being the
                // mean of the two period averages. 10 day readings totalling 1300 and 2 night
                // readings totalling 220 give 1520 / 12 = 126.
                r.AveSP = (DaySumSP+ NightSumSP) / (NightNum+DayNum); r.AveDP = (DaySumDP+ NightSumDP) / (NightNum+DayNum);
                r.AveBPM= (DaySumBPM+ NightSumBPM) / (NightNum+DayNum); r.AvePP = (DaySumPP+ NightSumPP) / (NightNum+DayNum);
                // Overall load pools each period's own strict-threshold counts. A night reading of
                // 130 counts because it is above 125, while a day reading of 130 does not count.
                r.LoadSP = Convert.ToSingle(DaySPLoadNum+ NightSPLoadNum)*100 / (NightNum + DayNum);
                r.LoadDP = Convert.ToSingle(DayDPLoadNum + NightDPLoadNum) * 100 / (NightNum + DayNum);

                // A second pass over every reading is needed because the deviations use the
                // 24-hour means computed just above.
                foreach (var d in list)
                {
                    SPSumVar += Math.Pow(d.SP - r.AveSP, 2);
                    DPSumVar += Math.Pow(d.DP - r.AveDP, 2);
                }
                // Coefficient of variation in percent: the population standard deviation (divided
                // by the count, not count minus 1), times 100 over the mean, rounded to 2 places.
                // SP readings 110 and 130 give mean 120 and squared deviations 100 + 100 = 200.
                // Then 200 / 2 = 100, its root is 10, and 10 × 100 / 120 = 8.33.
                r.VarSP = Math.Round(Math.Sqrt(SPSumVar/ list.Count) *100/ r.AveSP,2);
                r.VarDP = Math.Round(Math.Sqrt(DPSumVar / list.Count) *100/ r.AveDP,2);
            }
            else
                MessageBox.Show("未找到血压相关数据！");
            // Verdicts compare averages against strict thresholds, like the loads: 140/90 for
            // 24-hour and day, 125/80 for night. An average of exactly 140 reads as normal. The
            // systolic verdict is assigned first and the diastolic one appended after it, so these
            // blocks must stay in this order.
            if (r.AveSP > 140)
            {
                r.Content24 = "收缩压异常，";
            }
            else
            {
                r.Content24 = "收缩压正常，";
            }
            if (r.AveDP > 90)
            {
                r.Content24 += "舒张压异常";
            }
            else
            {
                r.Content24 += "舒张压正常";
            }
            // Day and night verdicts use the period averages. When a period had no readings, its
            // guarded division above did not run, and the comparison uses the new model's initial
            // values.
            if (r.DayAveSP > 140)
            {
                r.ContentDay = "收缩压异常，";
            }
            else
            {
                r.ContentDay = "收缩压正常，";
            }
            if (r.DayAveDP > 90)
            {
                r.ContentDay += "舒张压异常";
            }
            else
            {
                r.ContentDay += "舒张压正常";
            }
            // Night verdicts use the lower 125/80 limits, matching the reference text drawn beside
            // the night line on page 1.
            if (r.NightAveSP > 125)
            {
                r.ContentNight = "收缩压异常，";
            }
            else
            {
                r.ContentNight = "收缩压正常，";
            }
            if (r.NightAveDP > 80)
            {
                r.ContentNight += "舒张压异常";
            }
            else
            {
                r.ContentNight += "舒张压正常";
            }
        }

        /// <summary>
        /// Draws page 1, the summary, onto the caller's Graphics. Its first and last readings give
        /// the start and end times; an empty list leaves both blank.
        /// </summary>
        public void ReportPaint(Abp_PatientModel p, List<Abp_DataModel> list, Graphics g)
        {
            // The font file is resolved against the process's current directory, not the
            // executable's folder, so the working directory at launch decides which file is found.
            // Its first family at size 40 draws the name beside the analysing-doctor label.
            string fontpath = Environment.CurrentDirectory + "\\" + "euholter.ttf";
            PrivateFontCollection pfc = new PrivateFontCollection();
            pfc.AddFontFile(fontpath);
            Font f = new Font(pfc.Families[0], 40);

            // Statistics must be computed before any figure below is drawn, because every value
            // cell reads from r.
            CountDayNight(list);

            // string.Format with an empty argument array returns text without braces unchanged.
            // All positions are absolute, inside a band from x 20 to x 820.
            g.DrawString(string.Format("动态血压监测报告", new object[0]), new Font("宋体", 15, FontStyle.Bold), Brushes.Black, 360f, 30f);
            g.DrawLine(pen, new Point(20, 70), new Point(820, 70));
            // Patient header row: five fields 150 apart from x 60, each a label followed by the
            // model's value.
            g.DrawString(string.Format("姓名：" + p.Name, new object[0]), new Font("宋体", 10), Brushes.Black, 60f, 90f);
            g.DrawString(string.Format("性别：" + p.Sex, new object[0]), new Font("宋体", 10), Brushes.Black, 210f, 90f);
            g.DrawString(string.Format("年龄：" + p.Age, new object[0]), new Font("宋体", 10), Brushes.Black, 360f, 90f);
            g.DrawString(string.Format("电话：" + p.Tel, new object[0]), new Font("宋体", 10), Brushes.Black, 510f, 90f);
            g.DrawString(string.Format("医生：" + p.Doctor, new object[0]), new Font("宋体", 10), Brushes.Black, 660f, 90f);
            // The valid-data count is simply the number of readings passed in.
            g.DrawString(string.Format("有效数据：" + list.Count, new object[0]), new Font("宋体", 10), Brushes.Black, 60f, 115f);
            g.DrawString(string.Format("开始时间：" + list.FirstOrDefault()?.MeasureTIme, new object[0]), new Font("宋体", 10), Brushes.Black, 260f, 115f);
            g.DrawString(string.Format("结束时间：" + list.LastOrDefault()?.MeasureTIme, new object[0]), new Font("宋体", 10), Brushes.Black, 560f, 115f);
            g.DrawString(string.Format("其他：" + p.Other, new object[0]), new Font("宋体", 10), Brushes.Black, 60f, 140f);
            g.DrawString(string.Format("医院：" + p.RegName, new object[0]), new Font("宋体", 10), Brushes.Black, 560f, 140f);
            g.DrawLine(pen, new Point(20, 160), new Point(820, 160));
            // Section 1 covers the whole recording. Its cells come from the 24-hour fields, apart
            // from the night-dip column, which uses the period averages.
            g.DrawString(string.Format("(1)24小时指标分析", new object[0]), new Font("宋体", 12, FontStyle.Bold), Brushes.Black, 20f, 170f);

            g.DrawString(string.Format("夜间下降率", new object[0]), new Font("宋体", 12), Brushes.Black, 260f, 200f);
            g.DrawString(string.Format("血压负荷", new object[0]), new Font("宋体", 12), Brushes.Black, 460f, 200f);
            g.DrawString(string.Format("血压变异系数", new object[0]), new Font("宋体", 12), Brushes.Black, 660f, 200f);
            g.DrawLine(pen, new Point(20, 220), new Point(820, 220));
            g.DrawString(string.Format("收缩压(%)", new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 230f);
            // Systolic night dip is (day average − night average) / day average × 100, computed in
            // float from the integer averages. Day 130 and night 117 give 13 / 130 × 100 = 10%. A
            // night average above the day average gives a negative value.
            g.DrawString(string.Format(Math.Round(Convert.ToSingle(r.DayAveSP - r.NightAveSP)/ r.DayAveSP*100,2) + "%", new object[0]), new Font("宋体", 12), Brushes.Black, 260f, 230f);
            // LoadSP is rounded here. VarSP was already rounded in CountDayNight, so it is printed
            // as is.
            g.DrawString(string.Format(Math.Round(r.LoadSP,2)+ "%", new object[0]), new Font("宋体", 12), Brushes.Black, 460f, 230f);
            g.DrawString(string.Format(r.VarSP + "%", new object[0]), new Font("宋体", 12), Brushes.Black, 660f, 230f);
            g.DrawString(string.Format("舒张压(%)", new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 260f);
            g.DrawString(string.Format(Math.Round(Convert.ToSingle(r.DayAveDP - r.NightAveDP) / r.DayAveDP * 100, 2) + "%", new object[0]), new Font("宋体", 12), Brushes.Black, 260f, 260f);
            g.DrawString(string.Format(Math.Round(r.LoadDP, 2) + "%", new object[0]), new Font("宋体", 12), Brushes.Black, 460f, 260f);
            g.DrawString(string.Format(r.VarDP + "%", new object[0]), new Font("宋体", 12), Brushes.Black, 660f, 260f);
            g.DrawLine(pen, new Point(20, 280), new Point(820, 280));

            g.DrawString(string.Format("最大值", new object[0]), new Font("宋体", 12), Brushes.Black, 260f, 300f);
            g.DrawString(string.Format("最小值", new object[0]), new Font("宋体", 12), Brushes.Black, 460f, 300f);
            g.DrawString(string.Format("平均值", new object[0]), new Font("宋体", 12), Brushes.Black, 660f, 300f);
            g.DrawLine(pen, new Point(20, 320), new Point(820, 320));
            // Summary rows give the maximum, minimum and mean of systolic, diastolic, heart rate
            // and pulse pressure over all readings, printed with default number formatting.
            g.DrawString(string.Format("收缩压（mmHg）", new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 330f);
            g.DrawString(string.Format(r.MaxSP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 260f, 330f);
            g.DrawString(string.Format(r.MinSP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 460f, 330f);
            // The second statement on this line draws the diastolic row label at y 360, one
            // 30-unit row below.
            g.DrawString(string.Format(r.AveSP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 660f, 330f);            g.DrawString(string.Format("舒张压（mmHg）", new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 360f);
            g.DrawString(string.Format(r.MaxDP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 260f, 360f);
            g.DrawString(string.Format(r.MinDP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 460f, 360f);
            // Likewise, the second statement here draws the heart-rate row label at y 390.
            g.DrawString(string.Format(r.AveDP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 660f, 360f);            g.DrawString(string.Format("心率（BPM）", new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 390f);
            g.DrawString(string.Format(r.MaxBPM + "", new object[0]), new Font("宋体", 12), Brushes.Black, 260f, 390f);
            g.DrawString(string.Format(r.MinBPM + "", new object[0]), new Font("宋体", 12), Brushes.Black, 460f, 390f);
            g.DrawString(string.Format(r.AveBPM + "", new object[0]), new Font("宋体", 12), Brushes.Black, 660f, 390f);

            g.DrawString(string.Format("脉压差（mmHg）", new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 420f);
            g.DrawString(string.Format(r.MaxPP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 260f, 420f);
            g.DrawString(string.Format(r.MinPP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 460f, 420f);
            g.DrawString(string.Format(r.AvePP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 660f, 420f);

            g.DrawLine(pen, new Point(20, 440), new Point(820, 440));
            // The 24-hour loads are repeated as sentences with the same 2-place rounding as the
            // table cells.
            g.DrawString(string.Format("收缩压读数超过临床限制的百分比:" + Math.Round(r.LoadSP, 2), new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 450f);
            g.DrawString(string.Format("舒张压读数超过临床限制的百分比:" + Math.Round(r.LoadDP, 2), new object[0]), new Font("宋体", 12), Brushes.Black, 420f, 450f);

            // The day section uses the Day* fields. Its heading's hours match the hour test in
            // CountDayNight.
            g.DrawString(string.Format("(2)日间分析（6:00-22:00）", new object[0]), new Font("宋体", 12, FontStyle.Bold), Brushes.Black, 20f, 480f);
            g.DrawString(string.Format("最大值", new object[0]), new Font("宋体", 12), Brushes.Black, 260f, 510f);
            g.DrawString(string.Format("最小值", new object[0]), new Font("宋体", 12), Brushes.Black, 460f, 510f);
            g.DrawString(string.Format("平均值", new object[0]), new Font("宋体", 12), Brushes.Black, 660f, 510f);
            g.DrawLine(pen, new Point(20, 530), new Point(820, 530));
            g.DrawString(string.Format("收缩压（mmHg）", new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 540f);
            g.DrawString(string.Format(r.DayMaxSP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 260f, 540f);
            g.DrawString(string.Format(r.DayMinSP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 460f, 540f);
            g.DrawString(string.Format(r.DayAveSP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 660f, 540f);

            g.DrawString(string.Format("舒张压（mmHg）", new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 570f);
            g.DrawString(string.Format(r.DayMaxDP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 260f, 570f);
            g.DrawString(string.Format(r.DayMinDP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 460f, 570f);
            g.DrawString(string.Format(r.DayAveDP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 660f, 570f);

            g.DrawString(string.Format("心率（BPM）", new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 600f);
            g.DrawString(string.Format(r.DayMaxBPM + "", new object[0]), new Font("宋体", 12), Brushes.Black, 260f, 600f);
            g.DrawString(string.Format(r.DayMinBPM + "", new object[0]), new Font("宋体", 12), Brushes.Black, 460f, 600f);
            g.DrawString(string.Format(r.DayAveBPM + "", new object[0]), new Font("宋体", 12), Brushes.Black, 660f, 600f);

            g.DrawString(string.Format("脉压差（mmHg）", new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 630f);
            g.DrawString(string.Format(r.DayMaxPP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 260f, 630f);
            g.DrawString(string.Format(r.DayMinPP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 460f, 630f);
            g.DrawString(string.Format(r.DayAvePP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 660f, 630f);

            g.DrawLine(pen, new Point(20, 650), new Point(820, 650));
            // The thresholds in these labels match the day load counters: strictly above 140
            // systolic and 90 diastolic.
            g.DrawString(string.Format("收缩压读数 >140mmHg 的百分比:" + Math.Round(r.DayLoadSP, 2), new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 660f);
            g.DrawString(string.Format("舒张压读数 >90mmHg  的百分比:" + Math.Round(r.DayLoadDP, 2), new object[0]), new Font("宋体", 12), Brushes.Black, 400f, 660f);
            // The night section draws pulse pressure before heart rate, the reverse of the day
            // section's order.
            g.DrawString(string.Format("(3)夜间分析（22:00-06:00）", new object[0]), new Font("宋体", 12, FontStyle.Bold), Brushes.Black, 20f, 690f);
            g.DrawString(string.Format("最大值", new object[0]), new Font("宋体", 12), Brushes.Black, 260f, 720f);
            g.DrawString(string.Format("最小值", new object[0]), new Font("宋体", 12), Brushes.Black, 460f, 720f);
            g.DrawString(string.Format("平均值", new object[0]), new Font("宋体", 12), Brushes.Black, 660f, 720f);
            g.DrawLine(pen, new Point(20, 740), new Point(820, 740));
            g.DrawString(string.Format("收缩压（mmHg）", new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 750f);
            g.DrawString(string.Format(r.NightMaxSP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 260f, 750f);
            g.DrawString(string.Format(r.NightMinSP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 460f, 750f);
            g.DrawString(string.Format(r.NightAveSP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 660f, 750f);

            g.DrawString(string.Format("舒张压（mmHg）", new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 780f);
            g.DrawString(string.Format(r.NightMaxDP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 260f, 780f);
            g.DrawString(string.Format(r.NightMinDP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 460f, 780f);
            g.DrawString(string.Format(r.NightAveDP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 660f, 780f);

            g.DrawString(string.Format("脉压差（mmHg）", new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 810f);
            g.DrawString(string.Format(r.NightMaxPP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 260f, 810f);
            g.DrawString(string.Format(r.NightMinPP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 460f, 810f);
            g.DrawString(string.Format(r.NightAvePP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 660f, 810f);

            g.DrawString(string.Format("心率（BPM）", new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 840f);
            g.DrawString(string.Format(r.NightMaxBPM + "", new object[0]), new Font("宋体", 12), Brushes.Black, 260f, 840f);
            g.DrawString(string.Format(r.NightMinBPM + "", new object[0]), new Font("宋体", 12), Brushes.Black, 460f, 840f);
            g.DrawString(string.Format(r.NightAveBPM + "", new object[0]), new Font("宋体", 12), Brushes.Black, 660f, 840f);

            g.DrawLine(pen, new Point(20, 860), new Point(820, 860));
            // The thresholds in these labels match the night load counters: strictly above 125 and
            // 80.
            g.DrawString(string.Format("收缩压读数 >125mmHg 的百分比:" + Math.Round(r.NightLoadSP, 2), new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 870f);
            g.DrawString(string.Format("舒张压读数 >80mmHg  的百分比:" + Math.Round(r.NightLoadDP, 2), new object[0]), new Font("宋体", 12), Brushes.Black, 400f, 870f);

            // Section 4 prints the verdict texts from CountDayNight. Each reference value beside
            // them repeats the thresholds that verdict used.
            g.DrawString(string.Format("(4)血压波动情况", new object[0]), new Font("宋体", 12, FontStyle.Bold), Brushes.Black, 20f, 900f);
            g.DrawString(string.Format("24小时：" + r.Content24, new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 930f);
            g.DrawString(string.Format("(正常参考值<140/90mmHg)", new object[0]), new Font("宋体", 12), Brushes.Black, 560f, 930f);
            g.DrawString(string.Format("日间：" + r.ContentDay, new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 955f);
            g.DrawString(string.Format("(正常参考值<140/90mmHg)", new object[0]), new Font("宋体", 12), Brushes.Black, 560f, 955f);
            g.DrawString(string.Format("夜间：" + r.ContentNight, new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 980f);
            g.DrawString(string.Format("(正常参考值<125/80mmHg)", new object[0]), new Font("宋体", 12), Brushes.Black, 560f, 980f);

            g.DrawString(string.Format("分析医生：", new object[0]), new Font("宋体", 12), Brushes.Black, 560f, 1050f);
            // Drawn 30 units higher than its label so the size-40 private font sits level with the
            // size-12 text.
            g.DrawString(string.Format("李明", new object[0]), f, Brushes.Black, 660f, 1020f);

            // Footer rule and page label, shared in position by all three pages.
            g.DrawLine(pen, new Point(20, 1130), new Point(820, 1130));
            g.DrawString(string.Format("动态血压报告", new object[0]), new Font("宋体", 12), Brushes.Black, 40f, 1140f);
            g.DrawString(string.Format("第1页", new object[0]), new Font("宋体", 12), Brushes.Black, 760f, 1140f);
        }

        /// <summary>
        /// Draws page 3, one row per reading in list order, onto the caller's Graphics. It reads
        /// nothing from r, so it does not call CountDayNight.
        /// </summary>
        public void ReportTablePaint(Abp_PatientModel p, List<Abp_DataModel> list, Graphics g)
        {
            Font fs = new Font("宋体", 10);

            g.DrawString(string.Format("24小时动态血压数据", new object[0]), new Font("宋体", 15, FontStyle.Bold), Brushes.Black, 360f, 30f);
            g.DrawLine(pen, new Point(20, 70), new Point(820, 70));
            // The header sits at y 80 here rather than 90 so the table can start at y 100.
            g.DrawString(string.Format("姓名：" + p.Name, new object[0]), fs, Brushes.Black, 60f, 80f);
            g.DrawString(string.Format("性别：" + p.Sex, new object[0]), fs, Brushes.Black, 210f, 80f);
            g.DrawString(string.Format("年龄：" + p.Age, new object[0]), fs, Brushes.Black, 360f, 80f);
            g.DrawString(string.Format("电话：" + p.Tel, new object[0]), fs, Brushes.Black, 510f, 80f);
            g.DrawString(string.Format("医生：" + p.Doctor, new object[0]), fs, Brushes.Black, 660f, 80f);
            int ln = list.Count;
            // Column headings sit at y 104, inside the first 20-unit band between the rules at 100
            // and 120.
            g.DrawString(string.Format("序号", new object[0]), fs, Brushes.Black, 60f, 104f);
            g.DrawString(string.Format("测量时间", new object[0]), fs, Brushes.Black, 150f, 104f);
            g.DrawString(string.Format("收缩压", new object[0]), fs, Brushes.Black, 360f, 104f);
            g.DrawString(string.Format("舒张压", new object[0]), fs, Brushes.Black, 460f, 104f);
            g.DrawString(string.Format("脉率", new object[0]), fs, Brushes.Black, 560f, 104f);
            g.DrawString(string.Format("平均动脉压", new object[0]), fs, Brushes.Black, 660f, 104f);
            // Horizontal rules every 20 units from y 100: one above the headings, one under them,
            // and one under each reading, ln + 2 in all. With 50 readings the last rule lands at
            // 100 + 51 × 20 = 1120, just above the footer rule at 1130. Every reading gets a row,
            // with no split across pages.
            for (int j = 0; j < ln + 2; j++)
            {
                g.DrawLine(pen, new Point(20, 100 + j * 20), new Point(820, 100 + j * 20));
            }
            // Row i's text is placed at 125 + 20i, which is 5 below the rule at 120 + 20i that
            // opens its band.
            for (int i = 0; i < ln; i++)
            {
                // Sequence numbers start at 1.
                g.DrawString(string.Format(i + 1 + "", new object[0]), fs, Brushes.Black, 60f, 125 + i * 20);
                g.DrawString(string.Format(list[i].MeasureTIme + "", new object[0]), fs, Brushes.Black, 150f, 125 + i * 20);
                g.DrawString(string.Format(list[i].SP + "", new object[0]), fs, Brushes.Black, 360f, 125 + i * 20);
                g.DrawString(string.Format(list[i].DP + "", new object[0]), fs, Brushes.Black, 460f, 125 + i * 20);
                g.DrawString(string.Format(list[i].HeartRate + "", new object[0]), fs, Brushes.Black, 560f, 125 + i * 20);
                // Mean arterial pressure is DP plus a third of the pulse pressure, in integer
                // arithmetic: 120/80 gives 40 / 3 = 13, then 13 + 80 = 93. The sum is formed
                // before the empty string turns it into text.
                g.DrawString(string.Format((list[i].SP - list[i].DP) / 3 + list[i].DP + "", new object[0]), fs, Brushes.Black, 660f, 125 + i * 20);
            }
            g.DrawLine(pen, new Point(20, 1130), new Point(820, 1130));
            g.DrawString(string.Format("24小时动态血压数据", new object[0]), new Font("宋体", 12), Brushes.Black, 40f, 1140f);
            g.DrawString(string.Format("第3页", new object[0]), new Font("宋体", 12), Brushes.Black, 760f, 1140f);
        }

        /// <summary>
        /// Draws page 2: summary lines and fixed grids for three trend charts, then the curves from
        /// PaintBloodChart. Statistics are computed first because the summary lines read r.
        /// </summary>
        public void ReportTrendChart(Abp_PatientModel p, List<Abp_DataModel> list, Graphics g)
        {
            CountDayNight(list);
            g.DrawString(string.Format("24小时动态血压趋势图", new object[0]), new Font("宋体", 15, FontStyle.Bold), Brushes.Black, 360f, 30f);
            g.DrawLine(pen, new Point(20, 70), new Point(820, 70));

            g.DrawString(string.Format("姓名：" + p.Name, new object[0]), new Font("宋体", 10), Brushes.Black, 60f, 90f);
            g.DrawString(string.Format("性别：" + p.Sex, new object[0]), new Font("宋体", 10), Brushes.Black, 210f, 90f);
            g.DrawString(string.Format("年龄：" + p.Age, new object[0]), new Font("宋体", 10), Brushes.Black, 360f, 90f);
            g.DrawString(string.Format("电话：" + p.Tel, new object[0]), new Font("宋体", 10), Brushes.Black, 510f, 90f);
            g.DrawString(string.Format("医生：" + p.Doctor, new object[0]), new Font("宋体", 10), Brushes.Black, 660f, 90f);
            g.DrawString(string.Format("1)血压变化趋势图", new object[0]), new Font("宋体", 12), Brushes.Black, 20f, 120f);
            // The summary lines above the blood-pressure chart reuse the 24-hour maximum, minimum
            // and mean from r.
            g.DrawString(string.Format("收缩压：最高" + r.MaxSP + "，最低" + r.MinSP + "，平均" + r.AveSP + "", new object[0]), new Font("宋体", 10), Brushes.Black, 300f, 140f);
            g.DrawString(string.Format("舒张压：最高" + r.MaxDP + "，最低" + r.MinDP + "，平均" + r.AveDP + "", new object[0]), new Font("宋体", 10), Brushes.Black, 300f, 160f);
            // Blood-pressure grid lines are 50 units apart per 50 mmHg, with 0 mmHg at y 380 and
            // 200 mmHg at y 180, so one unit per mmHg. PaintBloodChart plots y = 380 − value on
            // it. Each label sits 8 above its line.
            g.DrawString(string.Format("200mmHg", new object[0]), new Font("宋体", 10), Brushes.Black, 20f, 172f);
            g.DrawLine(pen, new Point(80, 180), new Point(780, 180));
            g.DrawString(string.Format("150mmHg", new object[0]), new Font("宋体", 10), Brushes.Black, 20f, 222f);
            g.DrawLine(pen, new Point(80, 230), new Point(780, 230));
            g.DrawString(string.Format("100mmHg", new object[0]), new Font("宋体", 10), Brushes.Black, 20f, 272f);
            g.DrawLine(pen, new Point(80, 280), new Point(780, 280));
            g.DrawString(string.Format("50 mmHg", new object[0]), new Font("宋体", 10), Brushes.Black, 20f, 322f);
            g.DrawLine(pen, new Point(80, 330), new Point(780, 330));
            g.DrawString(string.Format("0  mmHg", new object[0]), new Font("宋体", 10), Brushes.Black, 20f, 372f);
            g.DrawLine(pen, new Point(80, 380), new Point(780, 380));

            g.DrawString(string.Format("2)脉压差变化趋势图", new object[0]), new Font("宋体", 12), Brushes.Black, 20f, 440f);
            // The pulse-pressure summary reuses MaxPP, MinPP and AvePP from the same run of
            // CountDayNight.
            g.DrawString(string.Format("脉压差：最高" + r.MaxPP + "，最低" + r.MinPP + "，平均" + r.AvePP + "", new object[0]), new Font("宋体", 10), Brushes.Black, 300f, 510f);
            // Pulse-pressure grid: 20 mmHg per 50 units, 110 at y 530 and 30 at y 730.
            // PaintBloodChart maps y = 805 − PP × 5 / 2, so 110 gives 805 − 275 = 530 and 30 gives
            // 805 − 75 = 730.
            g.DrawString(string.Format("110mmHg", new object[0]), new Font("宋体", 10), Brushes.Black, 20f, 522f);
            g.DrawLine(pen, new Point(80, 530), new Point(780, 530));
            g.DrawString(string.Format("90mmHg", new object[0]), new Font("宋体", 10), Brushes.Black, 20f, 572f);
            g.DrawLine(pen, new Point(80, 580), new Point(780, 580));
            g.DrawString(string.Format("70mmHg", new object[0]), new Font("宋体", 10), Brushes.Black, 20f, 622f);
            g.DrawLine(pen, new Point(80, 630), new Point(780, 630));
            g.DrawString(string.Format("50mmHg", new object[0]), new Font("宋体", 10), Brushes.Black, 20f, 672f);
            g.DrawLine(pen, new Point(80, 680), new Point(780, 680));
            g.DrawString(string.Format("30mmHg", new object[0]), new Font("宋体", 10), Brushes.Black, 20f, 722f);
            g.DrawLine(pen, new Point(80, 730), new Point(780, 730));

            g.DrawString(string.Format("3)心率变化趋势图", new object[0]), new Font("宋体", 12), Brushes.Black, 20f, 790f);
            g.DrawString(string.Format("心率：最高" + r.MaxBPM + "，最低" + r.MinBPM + "，平均" + r.AveBPM + "", new object[0]), new Font("宋体", 10), Brushes.Black, 300f, 860f);
            // Heart-rate grid: 25 bpm per 50 units. PaintBloodChart uses y = 1130 − rate × 2, so
            // 125 bpm lands on y 880 and 25 bpm on y 1080.
            g.DrawString(string.Format("125bpm", new object[0]), new Font("宋体", 10), Brushes.Black, 20f, 872f);
            g.DrawLine(pen, new Point(80, 880), new Point(780, 880));
            g.DrawString(string.Format("100bpm", new object[0]), new Font("宋体", 10), Brushes.Black, 20f, 922f);
            g.DrawLine(pen, new Point(80, 930), new Point(780, 930));
            g.DrawString(string.Format("75 bpm", new object[0]), new Font("宋体", 10), Brushes.Black, 20f, 972f);
            g.DrawLine(pen, new Point(80, 980), new Point(780, 980));
            g.DrawString(string.Format("50 bpm", new object[0]), new Font("宋体", 10), Brushes.Black, 20f, 1022f);
            g.DrawLine(pen, new Point(80, 1030), new Point(780, 1030));
            g.DrawString(string.Format("25 bpm", new object[0]), new Font("宋体", 10), Brushes.Black, 20f, 1072f);
            g.DrawLine(pen, new Point(80, 1080), new Point(780, 1080));

            g.DrawLine(pen, new Point(20, 1130), new Point(820, 1130));
            g.DrawString(string.Format("24小时动态血压趋势", new object[0]), new Font("宋体", 12), Brushes.Black, 40f, 1140f);
            g.DrawString(string.Format("第2页", new object[0]), new Font("宋体", 12), Brushes.Black, 760f, 1140f);
            // The curves are drawn after the grids so they lie over the grid lines. Scale 1 keeps
            // the page coordinates unchanged.
            PaintBloodChart(list, g, 1);
        }

        /// <summary>
        /// Plots four polylines joining consecutive readings in list order, spaced evenly in x from
        /// 80 whatever the measure times are. nb multiplies every coordinate so the same layout can
        /// be drawn on a larger surface; both callers here pass 1.
        /// </summary>
        private void PaintBloodChart(List<Abp_DataModel> list, Graphics g, int nb)
        {
            Pen PenSP = new Pen(Color.Red, 2f);
            Pen PenDP = new Pen(Color.Blue, 2f);
            int num = list.Count;
            // Spacing is the 700-unit width divided by the number of gaps, in integer division: 48
            // readings give 700 / 47 = 14, so the last point sits at 80 + 47 × 14 = 738 rather
            // than 780. Segments are drawn only between pairs of readings.
            int dx = 700 / (num - 1) * nb;
            for (int i = 0; i < num - 1; i++)
            {
                // Systolic in red and diastolic in blue, both on the blood-pressure scale y = 380
                // − value. A 120/80 reading plots at y 260 and y 300.
                g.DrawLine(PenSP, new Point((80 * nb + i * dx), 380 * nb - list[i].SP * nb), new Point(((80 * nb) + (i + 1) * dx), 380 * nb - list[i + 1].SP * nb));
                g.DrawLine(PenDP, new Point((80 * nb + i * dx), 380 * nb - list[i].DP * nb), new Point(((80 * nb) + (i + 1) * dx), 380 * nb - list[i + 1].DP * nb));
                // Pulse pressure is drawn in red as well. (SP − DP) × 5 is divided by 2 before
                // scaling, so odd products truncate: PP 45 gives 225 / 2 = 112 and y = 805 − 112 =
                // 693.
                g.DrawLine(PenSP, new Point((80 * nb + i * dx), (805 * nb) - ((list[i].SP - list[i].DP) * 5 / 2 * nb)), new Point(((80 * nb) + ((i + 1) * dx)), (805 * nb) - ((list[i + 1].SP - list[i + 1].DP) * 5 / 2 * nb)));
                // Heart rate, also red, is drawn at y = 1130 − rate × 2. A rate of 72 gives 986.
                g.DrawLine(PenSP, new Point((80 * nb + i * dx), (1130 * nb) - (list[i].HeartRate * 2 * nb)), new Point(((80 * nb) + ((i + 1) * dx)), (1130 * nb) - (list[i + 1].HeartRate * 2 * nb)));
            }
        }
        /// <summary>
        /// Builds page 1 as a bitmap instead of drawing on the caller's surface. The layout and
        /// figures repeat ReportPaint, apart from the title, which is drawn in regular weight here.
        /// </summary>
        public Image ReportPaintImg(Abp_PatientModel p, List<Abp_DataModel> list, Graphics g)
        {
            // The caller's Graphics only supplies the bitmap's resolution. g is then rebound to
            // the new image, so every later call draws into the bitmap and nothing reaches the
            // caller's surface.
            Image b = new Bitmap(850, 1180, g);
            g = Graphics.FromImage(b);

            string fontpath = Environment.CurrentDirectory + "\\" + "euholter.ttf";
            PrivateFontCollection pfc = new PrivateFontCollection();
            pfc.AddFontFile(fontpath);
            Font f = new Font(pfc.Families[0], 40);

            // Statistics are computed from this list before drawing, exactly as on the screen
            // page, because the cells read r.
            CountDayNight(list);

            // The title is in regular weight here, while ReportPaint draws it bold.
            g.DrawString(string.Format("动态血压监测报告", new object[0]), new Font("宋体", 15), Brushes.Black, 360f, 30f);
            g.DrawLine(pen, new Point(20, 70), new Point(820, 70));
            g.DrawString(string.Format("姓名：" + p.Name, new object[0]), new Font("宋体", 10), Brushes.Black, 60f, 90f);
            g.DrawString(string.Format("性别：" + p.Sex, new object[0]), new Font("宋体", 10), Brushes.Black, 210f, 90f);
            g.DrawString(string.Format("年龄：" + p.Age, new object[0]), new Font("宋体", 10), Brushes.Black, 360f, 90f);
            g.DrawString(string.Format("电话：" + p.Tel, new object[0]), new Font("宋体", 10), Brushes.Black, 510f, 90f);
            g.DrawString(string.Format("医生：" + p.Doctor, new object[0]), new Font("宋体", 10), Brushes.Black, 660f, 90f);
            g.DrawString(string.Format("有效数据：" + list.Count, new object[0]), new Font("宋体", 10), Brushes.Black, 60f, 115f);
            // As on the screen page, the list's order decides which times are shown as start and
            // end, and an empty list leaves both blank.
            g.DrawString(string.Format("开始时间：" + list.FirstOrDefault()?.MeasureTIme, new object[0]), new Font("宋体", 10), Brushes.Black, 260f, 115f);
            g.DrawString(string.Format("结束时间：" + list.LastOrDefault()?.MeasureTIme, new object[0]), new Font("宋体", 10), Brushes.Black, 560f, 115f);
            g.DrawString(string.Format("其他：" + p.Other, new object[0]), new Font("宋体", 10), Brushes.Black, 60f, 140f);
            g.DrawString(string.Format("医院：" + p.RegName, new object[0]), new Font("宋体", 10), Brushes.Black, 560f, 140f);
            g.DrawLine(pen, new Point(20, 160), new Point(820, 160));
            g.DrawString(string.Format("(1)24小时指标分析", new object[0]), new Font("宋体", 12, FontStyle.Bold), Brushes.Black, 20f, 170f);

            g.DrawString(string.Format("夜间下降率", new object[0]), new Font("宋体", 12), Brushes.Black, 260f, 200f);
            g.DrawString(string.Format("血压负荷", new object[0]), new Font("宋体", 12), Brushes.Black, 460f, 200f);
            g.DrawString(string.Format("血压变异系数", new object[0]), new Font("宋体", 12), Brushes.Black, 660f, 200f);
            g.DrawLine(pen, new Point(20, 220), new Point(820, 220));
            g.DrawString(string.Format("收缩压(%)", new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 230f);
            // Same night-dip formula and rounding as the screen page, from the same period
            // averages.
            g.DrawString(string.Format(Math.Round(Convert.ToSingle(r.DayAveSP - r.NightAveSP) / r.DayAveSP * 100, 2) + "%", new object[0]), new Font("宋体", 12), Brushes.Black, 260f, 230f);
            g.DrawString(string.Format(Math.Round(r.LoadSP, 2) + "%", new object[0]), new Font("宋体", 12), Brushes.Black, 460f, 230f);
            g.DrawString(string.Format(r.VarSP + "%", new object[0]), new Font("宋体", 12), Brushes.Black, 660f, 230f);
            g.DrawString(string.Format("舒张压(%)", new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 260f);
            g.DrawString(string.Format(Math.Round(Convert.ToSingle(r.DayAveDP - r.NightAveDP) / r.DayAveDP * 100, 2) + "%", new object[0]), new Font("宋体", 12), Brushes.Black, 260f, 260f);
            g.DrawString(string.Format(Math.Round(r.LoadDP, 2) + "%", new object[0]), new Font("宋体", 12), Brushes.Black, 460f, 260f);
            g.DrawString(string.Format(r.VarDP + "%", new object[0]), new Font("宋体", 12), Brushes.Black, 660f, 260f);
            g.DrawLine(pen, new Point(20, 280), new Point(820, 280));

            g.DrawString(string.Format("最大值", new object[0]), new Font("宋体", 12), Brushes.Black, 260f, 300f);
            g.DrawString(string.Format("最小值", new object[0]), new Font("宋体", 12), Brushes.Black, 460f, 300f);
            g.DrawString(string.Format("平均值", new object[0]), new Font("宋体", 12), Brushes.Black, 660f, 300f);
            g.DrawLine(pen, new Point(20, 320), new Point(820, 320));
            g.DrawString(string.Format("收缩压（mmHg）", new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 330f);
            g.DrawString(string.Format(r.MaxSP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 260f, 330f);
            g.DrawString(string.Format(r.MinSP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 460f, 330f);
            g.DrawString(string.Format(r.AveSP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 660f, 330f);

            g.DrawString(string.Format("舒张压（mmHg）", new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 360f);
            g.DrawString(string.Format(r.MaxDP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 260f, 360f);
            g.DrawString(string.Format(r.MinDP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 460f, 360f);
            g.DrawString(string.Format(r.AveDP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 660f, 360f);

            g.DrawString(string.Format("心率（BPM）", new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 390f);
            g.DrawString(string.Format(r.MaxBPM + "", new object[0]), new Font("宋体", 12), Brushes.Black, 260f, 390f);
            g.DrawString(string.Format(r.MinBPM + "", new object[0]), new Font("宋体", 12), Brushes.Black, 460f, 390f);
            g.DrawString(string.Format(r.AveBPM + "", new object[0]), new Font("宋体", 12), Brushes.Black, 660f, 390f);

            g.DrawString(string.Format("脉压差（mmHg）", new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 420f);
            g.DrawString(string.Format(r.MaxPP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 260f, 420f);
            g.DrawString(string.Format(r.MinPP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 460f, 420f);
            g.DrawString(string.Format(r.AvePP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 660f, 420f);

            g.DrawLine(pen, new Point(20, 440), new Point(820, 440));
            // Pooled 24-hour loads, each rounded to 2 places, as on the screen page.
            g.DrawString(string.Format("收缩压读数超过临床限制的百分比:" + Math.Round(r.LoadSP, 2), new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 450f);
            g.DrawString(string.Format("舒张压读数超过临床限制的百分比:" + Math.Round(r.LoadDP, 2), new object[0]), new Font("宋体", 12), Brushes.Black, 420f, 450f);

            g.DrawString(string.Format("(2)日间分析（6:00-22:00）", new object[0]), new Font("宋体", 12, FontStyle.Bold), Brushes.Black, 20f, 480f);
            g.DrawString(string.Format("最大值", new object[0]), new Font("宋体", 12), Brushes.Black, 260f, 510f);
            g.DrawString(string.Format("最小值", new object[0]), new Font("宋体", 12), Brushes.Black, 460f, 510f);
            g.DrawString(string.Format("平均值", new object[0]), new Font("宋体", 12), Brushes.Black, 660f, 510f);
            g.DrawLine(pen, new Point(20, 530), new Point(820, 530));
            g.DrawString(string.Format("收缩压（mmHg）", new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 540f);
            g.DrawString(string.Format(r.DayMaxSP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 260f, 540f);
            g.DrawString(string.Format(r.DayMinSP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 460f, 540f);
            g.DrawString(string.Format(r.DayAveSP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 660f, 540f);

            g.DrawString(string.Format("舒张压（mmHg）", new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 570f);
            g.DrawString(string.Format(r.DayMaxDP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 260f, 570f);
            g.DrawString(string.Format(r.DayMinDP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 460f, 570f);
            g.DrawString(string.Format(r.DayAveDP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 660f, 570f);

            g.DrawString(string.Format("心率（BPM）", new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 600f);
            g.DrawString(string.Format(r.DayMaxBPM + "", new object[0]), new Font("宋体", 12), Brushes.Black, 260f, 600f);
            g.DrawString(string.Format(r.DayMinBPM + "", new object[0]), new Font("宋体", 12), Brushes.Black, 460f, 600f);
            g.DrawString(string.Format(r.DayAveBPM + "", new object[0]), new Font("宋体", 12), Brushes.Black, 660f, 600f);

            g.DrawString(string.Format("脉压差（mmHg）", new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 630f);
            g.DrawString(string.Format(r.DayMaxPP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 260f, 630f);
            g.DrawString(string.Format(r.DayMinPP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 460f, 630f);
            g.DrawString(string.Format(r.DayAvePP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 660f, 630f);

            g.DrawLine(pen, new Point(20, 650), new Point(820, 650));
            // Day loads use the strict 140/90 counters, as the labels state.
            g.DrawString(string.Format("收缩压读数 >140mmHg 的百分比:" + Math.Round(r.DayLoadSP, 2), new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 660f);
            g.DrawString(string.Format("舒张压读数 >90mmHg  的百分比:" + Math.Round(r.DayLoadDP, 2), new object[0]), new Font("宋体", 12), Brushes.Black, 400f, 660f);
            g.DrawString(string.Format("(3)夜间分析（22:00-06:00）", new object[0]), new Font("宋体", 12, FontStyle.Bold), Brushes.Black, 20f, 690f);
            g.DrawString(string.Format("最大值", new object[0]), new Font("宋体", 12), Brushes.Black, 260f, 720f);
            g.DrawString(string.Format("最小值", new object[0]), new Font("宋体", 12), Brushes.Black, 460f, 720f);
            g.DrawString(string.Format("平均值", new object[0]), new Font("宋体", 12), Brushes.Black, 660f, 720f);
            g.DrawLine(pen, new Point(20, 740), new Point(820, 740));
            g.DrawString(string.Format("收缩压（mmHg）", new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 750f);
            g.DrawString(string.Format(r.NightMaxSP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 260f, 750f);
            g.DrawString(string.Format(r.NightMinSP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 460f, 750f);
            g.DrawString(string.Format(r.NightAveSP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 660f, 750f);

            g.DrawString(string.Format("舒张压（mmHg）", new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 780f);
            g.DrawString(string.Format(r.NightMaxDP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 260f, 780f);
            g.DrawString(string.Format(r.NightMinDP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 460f, 780f);
            g.DrawString(string.Format(r.NightAveDP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 660f, 780f);

            g.DrawString(string.Format("脉压差（mmHg）", new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 810f);
            g.DrawString(string.Format(r.NightMaxPP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 260f, 810f);
            g.DrawString(string.Format(r.NightMinPP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 460f, 810f);
            g.DrawString(string.Format(r.NightAvePP + "", new object[0]), new Font("宋体", 12), Brushes.Black, 660f, 810f);

            g.DrawString(string.Format("心率（BPM）", new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 840f);
            g.DrawString(string.Format(r.NightMaxBPM + "", new object[0]), new Font("宋体", 12), Brushes.Black, 260f, 840f);
            g.DrawString(string.Format(r.NightMinBPM + "", new object[0]), new Font("宋体", 12), Brushes.Black, 460f, 840f);
            g.DrawString(string.Format(r.NightAveBPM + "", new object[0]), new Font("宋体", 12), Brushes.Black, 660f, 840f);

            g.DrawLine(pen, new Point(20, 860), new Point(820, 860));
            // Night loads use the strict 125/80 counters, as the labels state.
            g.DrawString(string.Format("收缩压读数 >125mmHg 的百分比:" + Math.Round(r.NightLoadSP, 2), new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 870f);
            g.DrawString(string.Format("舒张压读数 >80mmHg  的百分比:" + Math.Round(r.NightLoadDP, 2), new object[0]), new Font("宋体", 12), Brushes.Black, 400f, 870f);

            g.DrawString(string.Format("(4)血压波动情况", new object[0]), new Font("宋体", 12, FontStyle.Bold), Brushes.Black, 20f, 900f);
            // The verdict strings were assembled by CountDayNight in systolic-then-diastolic
            // order.
            g.DrawString(string.Format("24小时：" + r.Content24, new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 930f);
            g.DrawString(string.Format("(正常参考值<140/90mmHg)", new object[0]), new Font("宋体", 12), Brushes.Black, 560f, 930f);
            g.DrawString(string.Format("日间：" + r.ContentDay, new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 955f);
            g.DrawString(string.Format("(正常参考值<140/90mmHg)", new object[0]), new Font("宋体", 12), Brushes.Black, 560f, 955f);
            g.DrawString(string.Format("夜间：" + r.ContentNight, new object[0]), new Font("宋体", 12), Brushes.Black, 60f, 980f);
            g.DrawString(string.Format("(正常参考值<125/80mmHg)", new object[0]), new Font("宋体", 12), Brushes.Black, 560f, 980f);

            g.DrawString(string.Format("分析医生：", new object[0]), new Font("宋体", 12), Brushes.Black, 560f, 1050f);
            // Same private size-40 font and the same 30-unit raise as the screen page.
            g.DrawString(string.Format("李明", new object[0]), f, Brushes.Black, 660f, 1020f);

            g.DrawLine(pen, new Point(20, 1130), new Point(820, 1130));
            g.DrawString(string.Format("动态血压报告", new object[0]), new Font("宋体", 12), Brushes.Black, 40f, 1140f);
            g.DrawString(string.Format("第1页", new object[0]), new Font("宋体", 12), Brushes.Black, 760f, 1140f);
            // The caller receives the bitmap with the whole page drawn on it.
            return b;
        }

        /// <summary>
        /// Bitmap version of page 2. Statistics are computed before the bitmap is made and again
        /// right after it. Each run resets first, so the second run leaves r with the same figures.
        /// </summary>
        public Image ReportTrendChartImg(Abp_PatientModel p, List<Abp_DataModel> list, Graphics g)
        {
            CountDayNight(list);
            Image b = new Bitmap(850, 1180, g);
            g = Graphics.FromImage(b);

            CountDayNight(list);
            // The title is in regular weight here, while ReportTrendChart draws it bold.
            g.DrawString(string.Format("24小时动态血压趋势图", new object[0]), new Font("宋体", 15), Brushes.Black, 360f, 30f);
            g.DrawLine(pen, new Point(20, 70), new Point(820, 70));

            g.DrawString(string.Format("姓名：" + p.Name, new object[0]), new Font("宋体", 10), Brushes.Black, 60f, 90f);
            g.DrawString(string.Format("性别：" + p.Sex, new object[0]), new Font("宋体", 10), Brushes.Black, 210f, 90f);
            g.DrawString(string.Format("年龄：" + p.Age, new object[0]), new Font("宋体", 10), Brushes.Black, 360f, 90f);
            g.DrawString(string.Format("电话：" + p.Tel, new object[0]), new Font("宋体", 10), Brushes.Black, 510f, 90f);
            g.DrawString(string.Format("医生：" + p.Doctor, new object[0]), new Font("宋体", 10), Brushes.Black, 660f, 90f);
            g.DrawString(string.Format("1)血压变化趋势图", new object[0]), new Font("宋体", 12), Brushes.Black, 20f, 120f);
            // The summary lines read the 24-hour fields set by the runs above.
            g.DrawString(string.Format("收缩压：最高" + r.MaxSP + "，最低" + r.MinSP + "，平均" + r.AveSP + "", new object[0]), new Font("宋体", 10), Brushes.Black, 300f, 140f);
            g.DrawString(string.Format("舒张压：最高" + r.MaxDP + "，最低" + r.MinDP + "，平均" + r.AveDP + "", new object[0]), new Font("宋体", 10), Brushes.Black, 300f, 160f);
            g.DrawString(string.Format("200mmHg", new object[0]), new Font("宋体", 10), Brushes.Black, 20f, 172f);
            g.DrawLine(pen, new Point(80, 180), new Point(780, 180));
            g.DrawString(string.Format("150mmHg", new object[0]), new Font("宋体", 10), Brushes.Black, 20f, 222f);
            g.DrawLine(pen, new Point(80, 230), new Point(780, 230));
            g.DrawString(string.Format("100mmHg", new object[0]), new Font("宋体", 10), Brushes.Black, 20f, 272f);
            g.DrawLine(pen, new Point(80, 280), new Point(780, 280));
            g.DrawString(string.Format("50 mmHg", new object[0]), new Font("宋体", 10), Brushes.Black, 20f, 322f);
            g.DrawLine(pen, new Point(80, 330), new Point(780, 330));
            g.DrawString(string.Format("0  mmHg", new object[0]), new Font("宋体", 10), Brushes.Black, 20f, 372f);
            g.DrawLine(pen, new Point(80, 380), new Point(780, 380));

            g.DrawString(string.Format("2)脉压差变化趋势图", new object[0]), new Font("宋体", 12), Brushes.Black, 20f, 440f);
            // The pulse-pressure summary reads the same run's PP extremes and mean.
            g.DrawString(string.Format("脉压差：最高" + r.MaxPP + "，最低" + r.MinPP + "，平均" + r.AvePP + "", new object[0]), new Font("宋体", 10), Brushes.Black, 300f, 510f);
            g.DrawString(string.Format("110mmHg", new object[0]), new Font("宋体", 10), Brushes.Black, 20f, 522f);
            g.DrawLine(pen, new Point(80, 530), new Point(780, 530));
            g.DrawString(string.Format("90mmHg", new object[0]), new Font("宋体", 10), Brushes.Black, 20f, 572f);
            g.DrawLine(pen, new Point(80, 580), new Point(780, 580));
            g.DrawString(string.Format("70mmHg", new object[0]), new Font("宋体", 10), Brushes.Black, 20f, 622f);
            g.DrawLine(pen, new Point(80, 630), new Point(780, 630));
            g.DrawString(string.Format("50mmHg", new object[0]), new Font("宋体", 10), Brushes.Black, 20f, 672f);
            g.DrawLine(pen, new Point(80, 680), new Point(780, 680));
            g.DrawString(string.Format("30mmHg", new object[0]), new Font("宋体", 10), Brushes.Black, 20f, 722f);
            g.DrawLine(pen, new Point(80, 730), new Point(780, 730));

            g.DrawString(string.Format("3)心率变化趋势图", new object[0]), new Font("宋体", 12), Brushes.Black, 20f, 790f);
            // The heart-rate summary shows the merged 24-hour BPM maximum, minimum and mean.
            g.DrawString(string.Format("心率：最高" + r.MaxBPM + "，最低" + r.MinBPM + "，平均" + r.AveBPM + "", new object[0]), new Font("宋体", 10), Brushes.Black, 300f, 860f);
            g.DrawString(string.Format("125bpm", new object[0]), new Font("宋体", 10), Brushes.Black, 20f, 872f);
            g.DrawLine(pen, new Point(80, 880), new Point(780, 880));
            g.DrawString(string.Format("100bpm", new object[0]), new Font("宋体", 10), Brushes.Black, 20f, 922f);
            g.DrawLine(pen, new Point(80, 930), new Point(780, 930));
            g.DrawString(string.Format("75 bpm", new object[0]), new Font("宋体", 10), Brushes.Black, 20f, 972f);
            g.DrawLine(pen, new Point(80, 980), new Point(780, 980));
            g.DrawString(string.Format("50 bpm", new object[0]), new Font("宋体", 10), Brushes.Black, 20f, 1022f);
            g.DrawLine(pen, new Point(80, 1030), new Point(780, 1030));
            g.DrawString(string.Format("25 bpm", new object[0]), new Font("宋体", 10), Brushes.Black, 20f, 1072f);
            g.DrawLine(pen, new Point(80, 1080), new Point(780, 1080));

            g.DrawLine(pen, new Point(20, 1130), new Point(820, 1130));
            g.DrawString(string.Format("24小时动态血压趋势", new object[0]), new Font("宋体", 12), Brushes.Black, 40f, 1140f);
            g.DrawString(string.Format("第2页", new object[0]), new Font("宋体", 12), Brushes.Black, 760f, 1140f);
            // The curves are drawn last onto the bitmap at scale 1, on top of the grids drawn
            // above.
            PaintBloodChart(list, g, 1);
            return b;
        }

        /// <summary>
        /// Bitmap version of page 3. Like ReportTablePaint, it reads only the list and the patient,
        /// so r is left as it was.
        /// </summary>
        public Image ReportTablePaintImg(Abp_PatientModel p, List<Abp_DataModel> list, Graphics g)
        {
            // As on the other bitmap pages, the caller's Graphics supplies only the resolution
            // before g is rebound to the image.
            Image b = new Bitmap(850, 1180, g);
            g = Graphics.FromImage(b);
            Font fs = new Font("宋体", 10);

            g.DrawString(string.Format("24小时动态血压数据", new object[0]), new Font("宋体", 15), Brushes.Black, 360f, 30f);
            g.DrawLine(pen, new Point(20, 70), new Point(820, 70));
            g.DrawString(string.Format("姓名：" + p.Name, new object[0]), fs, Brushes.Black, 60f, 80f);
            g.DrawString(string.Format("性别：" + p.Sex, new object[0]), fs, Brushes.Black, 210f, 80f);
            g.DrawString(string.Format("年龄：" + p.Age, new object[0]), fs, Brushes.Black, 360f, 80f);
            g.DrawString(string.Format("电话：" + p.Tel, new object[0]), fs, Brushes.Black, 510f, 80f);
            g.DrawString(string.Format("医生：" + p.Doctor, new object[0]), fs, Brushes.Black, 660f, 80f);
            int ln = list.Count;
            g.DrawString(string.Format("序号", new object[0]), fs, Brushes.Black, 60f, 104f);
            g.DrawString(string.Format("测量时间", new object[0]), fs, Brushes.Black, 150f, 104f);
            g.DrawString(string.Format("收缩压", new object[0]), fs, Brushes.Black, 360f, 104f);
            g.DrawString(string.Format("舒张压", new object[0]), fs, Brushes.Black, 460f, 104f);
            g.DrawString(string.Format("脉率", new object[0]), fs, Brushes.Black, 560f, 104f);
            g.DrawString(string.Format("平均动脉压", new object[0]), fs, Brushes.Black, 660f, 104f);
            // Same ln + 2 rules every 20 units from y 100 as the screen table.
            for (int j = 0; j < ln + 2; j++)
            {
                g.DrawLine(pen, new Point(20, 100 + j * 20), new Point(820, 100 + j * 20));
            }
            for (int i = 0; i < ln; i++)
            {
                // Row text sits at 125 + 20i, numbered from 1, as on the screen table.
                g.DrawString(string.Format(i + 1 + "", new object[0]), fs, Brushes.Black, 60f, 125 + i * 20);
                g.DrawString(string.Format(list[i].MeasureTIme + "", new object[0]), fs, Brushes.Black, 150f, 125 + i * 20);
                g.DrawString(string.Format(list[i].SP + "", new object[0]), fs, Brushes.Black, 360f, 125 + i * 20);
                g.DrawString(string.Format(list[i].DP + "", new object[0]), fs, Brushes.Black, 460f, 125 + i * 20);
                g.DrawString(string.Format(list[i].HeartRate + "", new object[0]), fs, Brushes.Black, 560f, 125 + i * 20);
                // Integer mean arterial pressure, as on the screen table: 130/85 gives 45 / 3 =
                // 15, then 15 + 85 = 100.
                g.DrawString(string.Format((list[i].SP - list[i].DP) / 3 + list[i].DP + "", new object[0]), fs, Brushes.Black, 660f, 125 + i * 20);
            }
            g.DrawLine(pen, new Point(20, 1130), new Point(820, 1130));
            g.DrawString(string.Format("24小时动态血压数据", new object[0]), new Font("宋体", 12), Brushes.Black, 40f, 1140f);
            g.DrawString(string.Format("第3页", new object[0]), new Font("宋体", 12), Brushes.Black, 760f, 1140f);
            // The finished page 3 bitmap goes back to the caller.
            return b;
        }
    }
}
