/*
 * Query filter whose values, times included, are all kept as strings.
 */
namespace braderex.Model.ECG
{
    /// <summary>
    /// 医联体病人查询条件
    /// </summary>
    public class QueryEcg
    {
        public string StartTime { get; set; }

        public string EndTime { get; set; }

        public string HospitalID { get; set; }

        public string Name { get; set; }
    }
}
