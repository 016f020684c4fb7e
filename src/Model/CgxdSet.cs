namespace braderex.Model
{
    /// <summary>
    /// 常规心电设置 cache\cgxd
    /// </summary>
    public class CgxdSet
    {
        public int Language { get; set; }
    }
}
