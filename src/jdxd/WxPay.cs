namespace braderex.jdxd
{
    /// <summary>
    /// 常规心电报告付费
    /// </summary>
    public class WxPay : ECG.WxPay
    {
        /// <summary>
        /// Always passes "cgxd" as the second base argument; only the pid varies.
        /// </summary>
        public WxPay(string pid) : base(pid, "cgxd")
        {
        }
    }
}
