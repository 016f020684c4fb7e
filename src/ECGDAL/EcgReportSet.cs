using System;
using System.Text.RegularExpressions;
using braderex.Model.ECG;
using braderex.LogDAL;
namespace braderex.ECGDAL
{
    #region  心电报告时间设置
    /// <summary>
    /// Moves every date-time in the report text Zj_bg by the whole-day gap between dt and the
    /// recording date Jlrq.
    /// </summary>
    public class EcgReportSet
    {

        /// <summary>
        ///心电报告时间设置
        /// </summary>
        /// <returns></returns>
        public static ReportModel report(DateTime dt, ReportModel r)
        {
            int cs = 0;
            try
            {
                var Ndt = dt.Date;
                DateTime startDtTime = Convert.ToDateTime(r.dtxd.Jlrq);
                TimeSpan span = Ndt - startDtTime.Date;
                // Only the dates count: a dt three days after Jlrq gives cs 3. A zero gap returns
                // r untouched, and Zdjg7 is not trimmed.
                cs = span.Days;
                if (cs == 0)
                {
                    return r;
                }
                //判断日日期必须处理
                var dashDate = new Regex("(?<year>\\d{2,4})-(?<month>\\d{1,2})-(?<day>\\d{1,2})");
                // First rewrites dash dates into 年月日 form so the second pattern can match them.
                // 24时 becomes 0时 because DateTime hours stop at 23.
                var result = dashDate.Matches(r.dtxd.Zj_bg);
                foreach (Match m in result)
                {
                    //转化到 yyy年MM月dd日
                    r.dtxd.Zj_bg = r.dtxd.Zj_bg.Replace(m.Value,
                        Convert.ToDateTime(m.Value).ToString("yyyy年MM月dd日")).Replace("日日", "日").Replace("24时", "0时");
                }
                // The year is optional, and the hour may end in 时 or 点. Each match is parsed and
                // shifted by cs days, in one pass so that a shifted time is not shifted again.
                var chineseDateTime = new Regex("((?<year>\\d{2,4})年)?(?<month>\\d{1,2})月((?<day>\\d{1,2})日)(?<hour>\\d{1,2})(时|点)(?<minute>\\d{1,2})分");
                r.dtxd.Zj_bg = chineseDateTime.Replace(r.dtxd.Zj_bg, m => Convert.ToDateTime(m.Value).AddDays(cs).ToString("yyyy年MM月dd日HH时mm分"));
                r.dtxd.Zdjg7 = r.dtxd.Zdjg7.Trim();
            }
            catch (Exception ex)
            {
                // On any failure, the error is logged under the patient name, and r is returned
                // with whatever changes were already made.
                InsertLog.Insert_Hospital(r.dtxd.Xm, "动态心电", ex.Message);
            }
            return r;

        }

    }
    #endregion
}
