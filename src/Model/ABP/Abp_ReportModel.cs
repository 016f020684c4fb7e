/*
 * Holds ambulatory blood pressure statistics in three sets of twelve integers (whole record, Day,
 * Night). Each set gives the maximum, minimum and average of SP, DP, BPM and PP. Load values, two
 * variability values and three text summaries follow.
 */
namespace braderex.Model.ABP
{
    /// <summary>
    /// 动态血压统计结果；PP 为脉压差（收缩压减舒张压）
    /// </summary>
    public class Abp_ReportModel
    {
        /// <summary>
        /// Whole-record set; the Day and Night sets below repeat these twelve names with their
        /// prefix.
        /// </summary>
        public int MaxSP { get; set; }
        public int MaxDP { get; set; }
        public int MaxBPM { get; set; }
        public int MaxPP { get; set; }
        public int MinSP { get; set; }
        public int MinDP { get; set; }
        public int MinBPM { get; set; }
        public int MinPP { get; set; }
        public int AveSP { get; set; }
        public int AveDP { get; set; }
        public int AveBPM { get; set; }
        public int AvePP { get; set; }
        public int DayMaxSP { get; set; }
        public int DayMaxDP { get; set; }
        public int DayMaxBPM { get; set; }
        public int DayMaxPP { get; set; }
        public int DayMinSP { get; set; }
        public int DayMinDP { get; set; }
        public int DayMinBPM { get; set; }
        public int DayMinPP { get; set; }
        public int DayAveSP { get; set; }
        public int DayAveDP { get; set; }
        public int DayAveBPM { get; set; }
        public int DayAvePP { get; set; }
        public int NightMaxSP { get; set; }
        public int NightMaxDP { get; set; }
        public int NightMaxBPM { get; set; }
        public int NightMaxPP { get; set; }
        public int NightMinSP { get; set; }
        public int NightMinDP { get; set; }
        public int NightMinBPM { get; set; }
        public int NightMinPP { get; set; }
        public int NightAveSP { get; set; }
        public int NightAveDP { get; set; }
        public int NightAveBPM { get; set; }
        public int NightAvePP { get; set; }
        /// <summary>
        /// Loads are float, unlike the integer statistics, with systolic and diastolic values for
        /// the whole record and for each period.
        /// </summary>
        public float LoadSP { get; set; }
        public float LoadDP { get; set; }
        public float DayLoadSP { get; set; }
        public float DayLoadDP { get; set; }
        public float NightLoadSP { get; set; }
        public float NightLoadDP { get; set; }
        /// <summary>
        /// Variability values are double and cover only the whole record.
        /// </summary>
        public double VarSP { get; set; }
        public double VarDP { get; set; }
        /// <summary>
        /// Free text, one for each of the three periods.
        /// </summary>
        public string Content24 { get; set; }
        public string ContentDay { get; set; }
        public string ContentNight { get; set; }
    }
}
