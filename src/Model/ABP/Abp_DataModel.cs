namespace braderex.Model.ABP
{
    /// <summary>
    /// 一次血压测量
    /// </summary>
    public class Abp_DataModel
    {
        /// <summary>
        /// 测量时间 yyyy-MM-dd HH:mm
        /// </summary>
        public string MeasureTIme { get; set; }

        public int SP { get; set; }

        public int DP { get; set; }

        public int HeartRate { get; set; }
    }
}
