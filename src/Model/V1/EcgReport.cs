/*
 * Holter report container holding the shared Dtxd fields plus lists of event fragments, Xdccpd
 * fragments, arrhythmia period rows and variability rows. ReportModel uses the same parts under
 * lowercase names.
 */
using System.Collections.Generic;

namespace braderex.Model.V1
{
    /// <summary>
    /// 动态心电报告
    /// </summary>
    public class EcgReport
    {
        public Dtxd Dtxd { get; set; }

        public List<Xdpd> Xdpds { get; set; }

        public List<Xdccpd> Xdccpds { get; set; }

        public List<Xlsctjb> Xlsctjbs { get; set; }

        public List<Xlbytjb> Xlbytjbs { get; set; }
    }

    /// <summary>
    /// Differs from ReportXdpd only in property casing, so code copying between the two must map
    /// Bxqd to bxqd and Zdmc to zdmc.
    /// </summary>
    public class Xdpd
    {
        /// <summary>
        /// 各导联以@分隔，采样点以;分隔
        /// </summary>
        public string HolterData { get; set; }

        /// <summary>
        /// 发生时刻，单位0.01秒
        /// </summary>
        public int Bxqd { get; set; }

        /// <summary>
        /// 诊断名称
        /// </summary>
        public string Zdmc { get; set; }
    }

    /// <summary>
    /// ST-T 片段
    /// </summary>
    public class Xdccpd
    {
        /// <summary>
        /// Has the two data fields of Xdpd but no name.
        /// </summary>
        public string HolterData { get; set; }

        public int Bxqd { get; set; }
    }

    /// <summary>
    /// 心律失常时段统计
    /// </summary>
    public class Xlsctjb
    {
        /// <summary>
        /// Every field is a string.
        /// </summary>
        public string Sjd { get; set; }
        public string Min { get; set; }
        public string Max { get; set; }
        public string Avg { get; set; }
        public string Ssz { get; set; }
        public string Sszcd { get; set; }
        public string Ssel { get; set; }
        public string Sss { get; set; }
        public string Sssl { get; set; }
        public string Sz { get; set; }
        public string Szcd { get; set; }
        public string Sel { get; set; }
        public string Ssl { get; set; }
        public string Cjx { get; set; }
    }

    /// <summary>
    /// 心率变异统计
    /// </summary>
    public class Xlbytjb
    {
        /// <summary>
        /// Same ten fields as ReportXlby, with Sj in place of sj.
        /// </summary>
        public string Sj { get; set; }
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
