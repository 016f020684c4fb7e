/*
 * Shows a borderless progress window while a patient's ECG interpretation report is read and
 * turned into output documents. On load, two threads start. One reads the report by the patient's
 * PID and, when the report settings ask for English, swaps its text for translations. It then runs
 * the document generation steps and closes the form. The other thread animates the progress bar on
 * a fixed timer, unrelated to how far the real work has got. Translations are cached as JSON in
 * the ECG directory, so later runs read that file instead of calling the translator again.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using Newtonsoft.Json;
using braderex.Models;
using braderex.v1;
using braderex.Model.V1;
using braderex.Model.ECG;
using braderex.ECGDAL;
using braderex.LogDAL;

namespace braderex.ECG
{
    public class DownloadReport : Form
    {
        /// <summary>
        /// Report being rendered: replaced by ReadReport, then possibly by the cached or freshly
        /// translated copy in FanYi.
        /// </summary>
        private EcgReport er;
        private EcgPatientModel p;
        private ReportSetModel rs;
        private Thread th;
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private Label label1;
        private ProgressBar pBar1;
        private Label label2;



        public DownloadReport(EcgPatientModel s)
        {
            er = new EcgReport();
            // Settings are loaded once here; their En flag decides in GetReport whether FanYi
            // runs.
            rs = new EcgFileDal().GetReportSet();
            p = s;
            //允许跨线程访问
            Control.CheckForIllegalCrossThreadCalls = false;
            InitializeComponent();
        }

        private void DownloadReport_Load(object sender, EventArgs e)
        {
            th = new Thread(new ThreadStart(GetReport));
            th.Start();            
            // Runs beside GetReport; neither thread waits for the other.
            new Thread(new ThreadStart(P)).Start();            
        }

        private void GetReport()
        {
            try
            {
                EcgFileDal ecgFile = new EcgFileDal();
                er = ecgFile.ReadReport(p.PID);    //读取解读报告

                if (rs.En)
                {
                    FanYi();
                }

                // Runs PdfS three times, with index 1, 2 and 3.
                for (int i = 1; i < 4; i++)
                {
                    new EcgPdf().PdfS(er, p, i);  //生成报告
                }
                // S4 and S5 get a Graphics created from this form on the worker thread.
                new EcgPdf().S4(er, p, this.CreateGraphics());
                new EcgPdf().S5(er, p, this.CreateGraphics());
                this.Close();
            }
            catch (Exception ex)
            {
                // Catches errors from reading or generating; translation errors never get here
                // because FanYi catches and logs its own.
                MessageBox.Show(ex.Message);
                this.Close();
            }
        }

        //翻译英文
        private void FanYi()
        {
            try
            {
                rs.Header = "Northfield Cardiac Review Service";
                
                // The cache name is the directory, "en" and the PID joined with no separator, e.g.
                // PID 123 gives Dir_Ecg + "en123".
                if (File.Exists(User.Dir_Ecg + "en" + p.PID))
                {
                    er = JsonConvert.DeserializeObject<EcgReport>(File.ReadAllText(User.Dir_Ecg + "en" + p.PID));
                }
                else
                {
                    //诊断结论，记录
                    Translation conclusion = JsonConvert.DeserializeObject<Translation>(braderex.v1.Translation.fy(er.Dtxd.Zj_bg));
                    // The conclusion may come back as several segments, joined in order; end
                    // starts as null, so with no segments Zj_bg becomes null.
                    string end = null;
                    foreach (var item in conclusion.trans_result)
                    {
                        end = end + item.dst;
                    }
                    er.Dtxd.Zj_bg = end;
                    // Short pauses space out the translator calls; event names below wait 50 ms
                    // each.
                    System.Threading.Thread.Sleep(10);

                    //诊断结果1
                    if (!string.IsNullOrEmpty(er.Dtxd.Zdjg1.Trim()))
                    {
                        // Only blank or whitespace fields are skipped, and only the first returned
                        // segment is kept for each result field.
                        er.Dtxd.Zdjg1 = JsonConvert.DeserializeObject<Translation>(braderex.v1.Translation.fy(er.Dtxd.Zdjg1)).trans_result[0].dst;
                    }
                    System.Threading.Thread.Sleep(10);

                    //诊断结果2
                    if (!string.IsNullOrEmpty(er.Dtxd.Zdjg2.Trim()))
                    {
                        er.Dtxd.Zdjg2 = JsonConvert.DeserializeObject<Translation>(braderex.v1.Translation.fy(er.Dtxd.Zdjg2)).trans_result[0].dst;
                    }
                    System.Threading.Thread.Sleep(10);

                    //诊断结果3
                    if (!string.IsNullOrEmpty(er.Dtxd.Zdjg3.Trim()))
                    {
                        er.Dtxd.Zdjg3 = JsonConvert.DeserializeObject<Translation>(braderex.v1.Translation.fy(er.Dtxd.Zdjg3)).trans_result[0].dst;
                    }
                    System.Threading.Thread.Sleep(10);

                    //诊断结果4
                    if (!string.IsNullOrEmpty(er.Dtxd.Zdjg4.Trim()))
                    {
                        er.Dtxd.Zdjg4 = JsonConvert.DeserializeObject<Translation>(braderex.v1.Translation.fy(er.Dtxd.Zdjg4)).trans_result[0].dst;
                    }
                    System.Threading.Thread.Sleep(10);

                    //诊断结果5
                    if (!string.IsNullOrEmpty(er.Dtxd.Zdjg5.Trim()))
                    {
                        er.Dtxd.Zdjg5 = JsonConvert.DeserializeObject<Translation>(braderex.v1.Translation.fy(er.Dtxd.Zdjg5)).trans_result[0].dst;
                    }
                    System.Threading.Thread.Sleep(10);

                    //诊断结果6
                    if (!string.IsNullOrEmpty(er.Dtxd.Zdjg6.Trim()))
                    {
                        er.Dtxd.Zdjg6 = JsonConvert.DeserializeObject<Translation>(braderex.v1.Translation.fy(er.Dtxd.Zdjg6)).trans_result[0].dst;
                    }
                    System.Threading.Thread.Sleep(10);

                    //诊断结果7
                    if (!string.IsNullOrEmpty(er.Dtxd.Zdjg7.Trim()))
                    {
                        er.Dtxd.Zdjg7 = JsonConvert.DeserializeObject<Translation>(braderex.v1.Translation.fy(er.Dtxd.Zdjg7)).trans_result[0].dst;
                    }
                    System.Threading.Thread.Sleep(10);

                    int count = er.Xdpds.Count;
                    // Translates each event name in place, in list order.
                    for (int i = 0; i < count; i++)
                    {
                        Translation eventName = JsonConvert.DeserializeObject<Translation>(braderex.v1.Translation.fy(er.Xdpds[i].Zdmc));
                        er.Xdpds[i].Zdmc = eventName.trans_result[0].dst;
                        System.Threading.Thread.Sleep(50);
                    }

                    // The cache is written only after every field is translated; if a call throws,
                    // nothing is saved and the fields already replaced stay in er.
                    File.WriteAllText(User.Dir_Ecg + "en" + p.PID, JsonConvert.SerializeObject(er));
                }
            }
            catch (Exception ex)
            {
                // Logs the error with the patient name and returns, so generation goes on with
                // whatever text er holds.
                InsertLog.Insert_Hospital(p.Name, "动态心电", "FanYi()翻译异常：" + ex.Message);
            }
        }

        private void P()
        {
            pBar1.Visible = true;
            pBar1.Minimum = 1;              //初始化最小值 
            pBar1.Maximum = 50;             //初始化最大值 
            pBar1.Value = 1;                //初始化当前值 
            pBar1.Step = 1;                 //设置每次增加的大小

            // 50 passes of 200 ms take about 10 seconds; the value starts at 1 and reaches the
            // maximum of 50 after 49 steps, so the last step leaves it at 50.
            for (int i = 1; i <= pBar1.Maximum; i++)
            {
                System.Threading.Thread.Sleep(200);
                pBar1.PerformStep();
            }
        }



        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; it also wires the Load event that starts both threads.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pBar1 = new System.Windows.Forms.ProgressBar();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(147)))), ((int)(((byte)(201)))));
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(500, 50);
            this.panel1.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(176, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(144, 27);
            this.label1.TabIndex = 0;
            this.label1.Text = "报告下载中……";
            // 
            // pBar1
            // 
            this.pBar1.Location = new System.Drawing.Point(24, 76);
            this.pBar1.Name = "pBar1";
            this.pBar1.Size = new System.Drawing.Size(443, 23);
            this.pBar1.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(351, 129);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(137, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "注：下载完成后自动关闭";
            // 
            // DownloadReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ClientSize = new System.Drawing.Size(500, 150);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pBar1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DownloadReport";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "下载动态心电报告";
            this.Load += new System.EventHandler(this.DownloadReport_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
