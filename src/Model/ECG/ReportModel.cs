/*
 * Standard ECG report built from the V1 types Dtxd, Xdccpd and Xlsctjb plus two local row types
 * with lowercase names.
 */
using System.Collections.Generic;
using braderex.Model.V1;

namespace braderex.Model.ECG
{
    /// <summary>
    /// 常规心电报告
    /// </summary>
    public class ReportModel
    {
        public Dtxd dtxd { get; set; }

        /// <summary>
        /// 心电片段，12导联
        /// </summary>
        public List<ReportXdpd> xdpd { get; set; }

        /// <summary>
        /// jtxdbg lays these out twelve per page, so 25 entries give 25/12 = 2 pages and the last
        /// entry is not shown.
        /// </summary>
        public List<Model.V1.Xdccpd> xdccpd { get; set; }

        /// <summary>
        /// 心律失常时段统计
        /// </summary>
        public List<Xlsctjb> xlsc { get; set; }

        /// <summary>
        /// 心率变异
        /// </summary>
        public List<ReportXlby> xlby { get; set; }
    }

    /// <summary>
    /// Same fields as V1 Xdpd but with lowercase names; jtxdbg gives each entry its own page.
    /// </summary>
    public class ReportXdpd
    {
        /// <summary>
        /// 各导联以@分隔，采样点以;分隔
        /// </summary>
        public string HolterData { get; set; }

        /// <summary>
        /// 发生时刻，单位0.01秒
        /// </summary>
        public int bxqd { get; set; }

        public string zdmc { get; set; }
    }

    /// <summary>
    /// Heart rate variability row; every value is a string.
    /// </summary>
    public class ReportXlby
    {
        public string sj { get; set; }
        public string Hr { get; set; }
        public string Nn { get; set; }
        public string Sdnn { get; set; }
        public string Sdann { get; set; }
        public string Rmssd { get; set; }
        public string Sdnni { get; set; }
        public string Sdsd { get; set; }
        public string Nn50 { get; set; }
        public string Pnn50 { get; set; }
    }
}
