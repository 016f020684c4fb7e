/*
 * Exports and shows ECG reports using files under User.Dir_Ecg, and logs each step through
 * InsertLog. Each report is cached as a file named by the patient PID alone. The Get methods show
 * a report form if that file exists, and otherwise call the matching Download method. The Download
 * method fetches the report from RequestDAL, writes it to the cache file, and then opens the form.
 * ReadReport and ReadJtReport parse the cache file as JSON. GetReportSet loads report settings, or
 * creates them on first use.
 */
using braderex.ECG;
using braderex.jdxd;
using braderex.LogDAL;
using braderex.Method;
using braderex.Model.ECG;
using braderex.Model.V1;
using braderex.v1;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Windows.Forms;

namespace braderex.ECGDAL
{
    public class EcgFileDal
    {
        /// <summary>
        /// Copies the file named by Bah into a folder named by Name, then zips that folder into a
        /// zip file named by Name beside it. Any exception is shown in a message box, not logged.
        /// </summary>
        public void OutData(string Name, string Bah)
        {
            InsertLog.Insert_Hospital(Name, "动态心电", "开始打包动态心电数据");
            try
            {
                var xdFile = User.Dir_Ecg + Name + @"\";
                if (!File.Exists(xdFile))
                {
                    Directory.CreateDirectory(xdFile);
                }
                // Passing true overwrites a copy left by an earlier export of the same record.
                File.Copy(User.Dir_Ecg + Bah + ".xd", xdFile + Bah + ".xd", true);
                InsertLog.Insert_Hospital(Name, "动态心电", "打包成功");
                // StartZip takes one string holding the source and target joined by a comma. For
                // Name "A" and Bah "7", the file Dir_Ecg+"7.xd" is copied to Dir_Ecg+"A\7.xd", and
                // the argument is Dir_Ecg+"A\," followed by Dir_Ecg+"A.zip". The success entry is
                // logged before this result is known.
                if (new ZipFile().StartZip(xdFile + "," + User.Dir_Ecg + Name + ".zip"))
                {
                    MessageBox.Show("数据导出成功！");
                    // On success, opens the ECG directory with the shell so the user can find the
                    // zip.
                    System.Diagnostics.Process.Start(User.Dir_Ecg);
                }
                else
                {
                    MessageBox.Show("数据导出失败！");
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("数据导出错误，异常：" + ex.ToString());
            }
        }

        /// <summary>
        /// Exceptions here are only logged, so the user sees nothing if the report form fails.
        /// </summary>
        public void GetReportInfo(EcgPatientModel p)
        {
            try
            {
                if (File.Exists(User.Dir_Ecg + p.PID))
                {
                    new Report(p).ShowDialog();
                }
                else
                {
                    DownloadReport(p);
                }
            }
            catch (Exception ex)
            {
                InsertLog.Insert_Hospital("", "动态心电", "异常信息：" + ex.Message);
            }
        }

        public void DownloadReport(EcgPatientModel p)
        {
            try
            {
                //打印日志 
                InsertLog.Insert_Hospital(p.Name, "动态心电", "下载报告");
                // The key is PID and BH joined by an underscore, for example PID 12 and BH 3 give
                // "12_3". Code 0 means msg holds the report body, which becomes the cache file.
                // Code 1 opens the payment dialog for this PID. Any other code is shown to the
                // user.
                braderex.Models.Result r = RequestDAL.GetResult("ecg", "0", p.PID + "_" + p.BH);
                if (r.code == 0)
                {
                    File.WriteAllText(User.Dir_Ecg + p.PID, r.msg);
                    // Both dialogs are modal, so the report form opens only after the download
                    // form closes.
                    new DownloadReport(p).ShowDialog();
                    new Report(p).ShowDialog();
                }
                else if (r.code == 1)
                {
                    new braderex.ECG.WxPay(p.PID).ShowDialog();
                }
                else
                {
                    MessageBox.Show(string.Format("错误代码：{0},错误原因：{1}", r.code, r.msg));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("下载报告异常，请您确认的网络是否正常，或重新下载！");
                InsertLog.Insert_Hospital("", "动态心电", "下载报告异常信息：" + ex.Message);
            }
        }

        /// <summary>
        /// Both report kinds cache to Dir_Ecg plus the pid, so a file written by either download
        /// satisfies either existence check.
        /// </summary>
        public void GetJtxdReportInfo(string pid,string bh,string Name)
        {
            try
            {
                if (File.Exists(User.Dir_Ecg + pid))
                {
                    new jtxdbg(pid).ShowDialog();
                }
                else
                {
                    DownloadJtxdReport(pid,bh,Name);
                }
            }
            catch (Exception ex)
            {
                InsertLog.Insert_Hospital("", "动态心电", "异常信息：" + ex.Message);
            }
        }

        public void DownloadJtxdReport(string pid,string bh,string Name)
        {
            try
            {
                //打印日志 
                InsertLog.Insert_Hospital(Name, "常规心电", "下载报告");
                // The request uses the pid alone as its key.
                braderex.Models.Result r = RequestDAL.GetResult("cgxd", "6", pid);
                if (r.code == 0)
                {
                    
                    File.WriteAllText(User.Dir_Ecg + pid, r.msg);
                    new jtxdbg(pid).ShowDialog();
                }
                else if (r.code == 1)
                {
                    new braderex.jdxd.WxPay(pid).ShowDialog();
                }
                else
                {
                    MessageBox.Show(string.Format("错误代码：{0},错误原因:{1}.{2}", r.code, r.msg, User.Api1));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("下载报告异常，请您确认的网络是否正常，或重新下载！");
                InsertLog.Insert_Hospital("", "动态心电", "异常信息：" + ex.Message);
            }
        }

        /// <summary>
        /// Returns an empty EcgReport instead of throwing when the file is missing or the JSON
        /// fails to parse; the error is logged.
        /// </summary>
        public EcgReport ReadReport(string pid)
        {
            EcgReport Report = new EcgReport();
            try
            {
                Report = JsonConvert.DeserializeObject<EcgReport>(File.ReadAllText(User.Dir_Ecg + pid));
            }
            catch (Exception ex)
            {
                Report = new EcgReport();
                InsertLog.Insert_Hospital("", "动态心电", "异常信息：" + ex.Message);
            }
            return Report;
        }

        /// <summary>
        /// Follows the same fallback as ReadReport, for the ReportModel format.
        /// </summary>
        public ReportModel ReadJtReport(string pid)
        {
            ReportModel Report = new ReportModel();
            try
            {
                Report = JsonConvert.DeserializeObject<ReportModel>(File.ReadAllText(User.Dir_Ecg + pid));
            }
            catch (Exception ex)
            {
                Report = new ReportModel();
                InsertLog.Insert_Hospital("", "动态心电", "异常信息：" + ex.Message);
            }
            return Report;
        }

        /// <summary>
        /// Reads the settings as JSON when the file exists. Parse errors are not caught here, so
        /// they reach the caller.
        /// </summary>
        public ReportSetModel GetReportSet()
        {
            ReportSetModel r = new ReportSetModel();
            if (File.Exists(User.rootdir + @"\EuholterSet.dll"))
            {
                r = JsonConvert.DeserializeObject<ReportSetModel>(File.ReadAllText(User.rootdir + @"\EuholterSet.dll"));
            }
            else
            {
                r.HospitalDoctorName = true;
                r.DoctorName = true;
                r.Header = "星河远程心电中心";
                // Writes the defaults back, so later calls read this file instead of rebuilding
                // them.
                File.WriteAllText(User.rootdir + @"\EuholterSet.dll", JsonConvert.SerializeObject(r));
            }
            return r;
        }
    }
}
