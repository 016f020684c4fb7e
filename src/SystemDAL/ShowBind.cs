/*
 * Fetches two pieces of server-provided text through RequestDAL.GetResult: the support phone
 * numbers, which are accumulated into User.Tel, and a public notice, which is shown in a modal
 * dialog. Both methods return silently without logging when the response code is non-zero.
 */
using braderex.Models;
using braderex.v1;
using braderex.LogDAL;
using System;
using System.Windows.Forms;

namespace braderex.SystemDAL
{
    public class ShowBind
    {
        /// <summary>
        /// 显示客户电话
        /// </summary>
        public void Show_Tel()
        {
            // Tel is reset to the label first, so repeated calls don't stack numbers; each row's
            // first column is appended with spacing, so two rows A and B give the label + "A    B
            // ".
            User.Tel = "客服电话： ";
            Result r = RequestDAL.GetResult("system", "4", "0");
            if (r.code != 0) return;
            foreach (System.Data.DataRow row in r.table.Rows)
            {
                User.Tel += row[0].ToString() + "    ";
            }
            InsertLog.Insert_Hospital("","系统", "获取客服联系方式");
        }

        /// <summary>
        /// 封装系统的公示内容
        /// </summary>
        public void ShowInfo()
        {
            Result r = RequestDAL.GetResult("system", "6", "0");
            if (r.code != 0) return;
            string text = r.table.Rows[0]["Info"].ToString().Trim();
            // A notice of "0" from the server means there is nothing to show; Rows[0] expects at
            // least one row whenever code is 0.
            if (text != "0")
            {
                MessageNotice messageNotice = new MessageNotice(text);
                messageNotice.ShowDialog();
            }
            InsertLog.Insert_Hospital("","系统", "获取系统公示信息");
        }
    }
}
