/*
 * Patient record for ECG work; every field is a string except StartTime.
 */
using System;

namespace braderex.Model.ECG
{
    /// <summary>
    /// 病人信息，属性名与服务器返回的列名一致
    /// </summary>
    public class EcgPatientModel
    {
        public string PID { get; set; }

        public string BH { get; set; }

        public string Name { get; set; }

        public string Sex { get; set; }

        public string Age { get; set; }

        public string Tel { get; set; }

        /// <summary>
        /// jtxdbg fills this from the parsed report date and leaves DateTime.MinValue when that
        /// date cannot be parsed.
        /// </summary>
        public DateTime StartTime { get; set; }

        public string Status { get; set; }

        public string DoctorName { get; set; }

        public string RoomName { get; set; }

        public string RegName { get; set; }

        public string Other { get; set; }
    }
}
