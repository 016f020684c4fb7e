/*
 * Flat set of report fields, every one a string. Numbers and times therefore arrive as text, and
 * any caller that computes with them must parse them and handle blank values.
 */
namespace braderex.Model.V1
{
    /// <summary>
    /// 报告的结论与统计值，动态心电与常规心电共用
    /// </summary>
    public class Dtxd
    {
        /// <summary>
        /// jtxdbg reads this with DateTime.TryParse to set the picker and the patient start time,
        /// and SetDate overwrites it in the "yyyy年MM月dd日" format.
        /// </summary>
        public string Jlrq { get; set; }
        /// <summary>
        /// Copied into EcgPatientModel.Name when jtxdbg opens a report.
        /// </summary>
        public string Xm { get; set; }
        public string Qssj { get; set; }
        public string Jssj { get; set; }
        public string Cxsj { get; set; }
        public string Ysqz { get; set; }
        public string Zj_bg { get; set; }
        /// <summary>
        /// Seven numbered slots of the same kind, Zdjg1 to Zdjg7.
        /// </summary>
        public string Zdjg1 { get; set; }
        public string Zdjg2 { get; set; }
        public string Zdjg3 { get; set; }
        public string Zdjg4 { get; set; }
        public string Zdjg5 { get; set; }
        public string Zdjg6 { get; set; }
        public string Zdjg7 { get; set; }
        public string Pjxl { get; set; }
        public string Zgxl { get; set; }
        public string Zdxl { get; set; }
        /// <summary>
        /// The _adds, _fsrq, shijian, fenzhong and miao fields come in matching pairs for Zgxl and
        /// Zdxl.
        /// </summary>
        public string Zgxl_adds { get; set; }
        public string Zdxl_adds { get; set; }
        public string Zgxl_fsrq { get; set; }
        public string Zgxlshijian { get; set; }
        public string Zgxlfenzhong { get; set; }
        public string Zgxlmiao { get; set; }
        public string Zdxl_fsrq { get; set; }
        public string Zdxlshijian { get; set; }
        public string Zdxlfenzhong { get; set; }
        public string Zdxlmiao { get; set; }
        public string Cjxcs { get; set; }
        public string Pnn50 { get; set; }
        public string Qtc { get; set; }
        public string Qtd { get; set; }
        public string Qtjq { get; set; }
        public string Rmssd { get; set; }
        /// <summary>
        /// Several names differ by a single letter (Sz/Ssz, Szcs/Sszcs, Sel_sz/Ssel_ssz), so check
        /// the exact name before mapping a value.
        /// </summary>
        public string SScs { get; set; }
        public string Sdannindex { get; set; }
        public string Sdnn { get; set; }
        public string Sdnnindex { get; set; }
        public string Sel_sz { get; set; }
        public string Selcs { get; set; }
        public string Ss_sz { get; set; }
        public string Ssel_ssz { get; set; }
        public string Sselcs { get; set; }
        public string Ssl_sz { get; set; }
        public string Sslcs { get; set; }
        public string Sss_ssz { get; set; }
        public string Ssscs { get; set; }
        public string Sssl_ssz { get; set; }
        public string Ssslcs { get; set; }
        public string Ssz_db { get; set; }
        public string Ssz_xt { get; set; }
        public string Sszb1000 { get; set; }
        public string Sszcd_ssz { get; set; }
        public string Sszcdcs { get; set; }
        public string Sszcs { get; set; }
        public string Sz_db { get; set; }
        public string Sz_xt { get; set; }
        public string Szb1000 { get; set; }
        public string Szcd_sz { get; set; }
        public string Szcdcs { get; set; }
        public string Szcs { get; set; }
        public string Xbgs { get; set; }
        public string Xdzpz { get; set; }
        public string Ycxbzs { get; set; }
        public string Zcrrjq { get; set; }
    }
}
