namespace braderex.Model
{
    /// <summary>
    /// 心电图设置 cache\ecg
    /// </summary>
    public class EcgSet
    {
        public int IsZip { get; set; }

        public int Speed { get; set; }
    }
}
