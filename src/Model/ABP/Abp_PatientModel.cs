/*
 * Holds ambulatory blood pressure patient details, all kept as strings, so Age may hold any text.
 */
namespace braderex.Model.ABP
{
    /// <summary>
    /// 动态血压病人信息
    /// </summary>
    public class Abp_PatientModel
    {
        public string Name { get; set; }

        public string Sex { get; set; }

        public string Age { get; set; }

        public string Tel { get; set; }

        public string Doctor { get; set; }

        public string Other { get; set; }

        public string RegName { get; set; }
    }
}
