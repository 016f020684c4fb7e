/*
 * Starts the application: loads connection and identity settings into User's static fields, runs
 * the startup steps in order, then opens MainForm.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using braderex.SystemDAL;

namespace braderex
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            //读取配置
            User.Api1 = ConfigurationManager.AppSettings["Api1"];
            // AppSettings returns null for a missing key, so a missing entry leaves that User
            // field null rather than failing here.
            User.Api2 = ConfigurationManager.AppSettings["Api2"];
            User.Code = ConfigurationManager.AppSettings["Code"];
            User.HospitalID = ConfigurationManager.AppSettings["HospitalID"];
            User.RegName = ConfigurationManager.AppSettings["RegName"];
            User.Ver = ConfigurationManager.AppSettings["Ver"];
            User.EcgFileUploadUrl = ConfigurationManager.AppSettings["EcgFileUploadUrl"];
            User.EcgQRUrl = ConfigurationManager.AppSettings["EcgQRUrl"];
            User.PayUrl = ConfigurationManager.AppSettings["PayUrl"];

            // These steps run on the UI thread before the main window; an exception in any of them
            // ends Main before MainForm appears.
            UserLoad.SetTimeFormat();
            UserLoad.CheckDir();
            new UserLoad().EcgSet();
            new ShortCut().ShortCut_Create();
            new ShowBind().Show_Tel();
            new ShowBind().ShowInfo();
            new UserLoad().Upload_SystemInfo();

            Application.Run(new MainForm());
        }
    }
}
