/*
 * Report display options read by jtxdbg.
 */
namespace braderex.Model.ECG
{
    /// <summary>
    /// 报告设置 EuholterSet.dll
    /// </summary>
    public class ReportSetModel
    {
        /// <summary>
        /// Passed to the page painters as the heading text.
        /// </summary>
        public string Header { set; get; }

        public bool DoctorName { get; set; }

        public bool ChenckDoctor { get; set; }

        public string ChenckDoctorName { get; set; }

        public bool HospitalDoctorName { get; set; }

        public bool XlbyNoShow { get; set; }

        /// <summary>
        /// When true, jtxdbg uses the EN_ painting and image methods throughout.
        /// </summary>
        public bool En { get; set; }
    }
}
