/*
 * These tests drive the report pipeline against the test environment. They cover downloading and
 * caching Holter and routine reports through EcgFileDal, showing the pay window for unpaid
 * reports, shifting conclusion times to a new report date, writing the five per-patient PDFs with
 * EcgPdf, and painting statistics and event pages with PaintReport and the jtxdbg form.
 * Env.Dialogs runs an action and yields the names of the windows it showed, so each test can tell
 * which path was taken. Pixel helpers render pages to bitmaps, change one input, and compare the
 * results.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using braderex.ECG;
using braderex.ECGDAL;
using braderex.jdxd;
using braderex.Model.ECG;
using braderex.Model.V1;
using braderex.Models;
using braderex.v1;
using Newtonsoft.Json;
using Xunit;

namespace braderex.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts from a reset
        /// environment. Deleting EuholterSet.dll means report settings come from defaults unless a
        /// test writes its own file.
        /// </summary>
        public ReportTests()
        {
            Env.Reset();
            File.Delete(User.rootdir + "\\EuholterSet.dll");
        }

        static EcgPatientModel Patient(string pid, string name)
        {
            // Test patients differ only in PID and name. BH and the start time are the same for
            // all of them.
            return new EcgPatientModel { PID = pid, BH = "1", Name = name, StartTime = new DateTime(2026, 12, 11, 8, 30, 0) };
        }

        static string[] Pdfs(string pid)
        {
            // Lists the five PDF paths a report produces in the temp folder, from PID-1.pdf to
            // PID-5.pdf. Index 0 is the main report, and indexes 3 and 4 are the three- and
            // two-page documents checked below.
            return Enumerable.Range(1, 5).Select(i => User.Dir_Temp + pid + "-" + i + ".pdf").ToArray();
        }

        static void Clean(string pid)
        {
            // Clears the PDFs and both cached report files: the plain one and the English one
            // prefixed with "en". A run therefore starts with nothing cached, and File.Delete
            // ignores files that are absent.
            foreach (string f in Pdfs(pid).Concat(new[] { User.Dir_Ecg + pid, User.Dir_Ecg + "en" + pid }))
                File.Delete(f);
        }

        static int Pages(string pdf)
        {
            // Counts page objects by matching "/Type /Page" in the raw file. The \b stops "/Pages"
            // tree nodes from being counted.
            return Regex.Matches(File.ReadAllText(pdf), @"/Type\s*/Page\b").Count;
        }

        [Fact]
        public void GetReportInfoDownloadsCachesAndMakesTheFivePdfs()
        {
            Clean("P1005");
            // There is no cache yet, so the download window opens first and the report window
            // follows it.
            var shown = Env.Dialogs(() => new EcgFileDal().GetReportInfo(Patient("P1005", "孙七")), "DownloadReport");
            Assert.Equal(new[] { "DownloadReport", "Report" }, shown);
            // ReadReport parses the file the download cached. The server's report holds three
            // events.
            EcgReport cached = new EcgFileDal().ReadReport("P1005");
            Assert.Equal(3, cached.Xdpds.Count);
            foreach (string pdf in Pdfs("P1005"))
                Assert.StartsWith("%PDF", File.ReadAllText(pdf));
            Assert.Equal(3, Pages(Pdfs("P1005")[3]));
            Assert.Equal(2, Pages(Pdfs("P1005")[4]));

            // The cached copy is shown again without asking the server.
            Assert.Equal(new[] { "Report" }, Env.Dialogs(() => new EcgFileDal().GetReportInfo(Patient("P1005", "孙七"))));
        }

        [Fact]
        public void UnpaidReportsOpenThePayWindowAndNoReport()
        {
            Clean("P1006");
            // For an unpaid report only the pay window opens. No cache file and no PDF is written.
            Assert.Equal(new[] { "WxPay" }, Env.Dialogs(() => new EcgFileDal().GetReportInfo(Patient("P1006", "周八"))));
            Assert.False(File.Exists(User.Dir_Ecg + "P1006"));
            Assert.DoesNotContain(Pdfs("P1006"), f => File.Exists(f));
            // The routine-report download path checks payment too.
            Assert.Equal(new[] { "WxPay" }, Env.Dialogs(() => new EcgFileDal().DownloadJtxdReport("P1006", "1", "周八")));

            // The billing stand-in answers unpaid until a test settles the report.
            ECG.WxPay pay = new ECG.WxPay("P1006");
            Assert.False(pay.CheckPaid());
            // The settle request changes the server's answer for this PID. The same WxPay object
            // then reports paid, so CheckPaid does not reuse an answer it got earlier.
            new HttpRequest().Get(User.PayUrl + "?kind=settle&pid=P1006");
            Assert.True(pay.CheckPaid());
            // Once paid, the routine report window jtxdbg opens instead of the pay window.
            Assert.Equal(new[] { "jtxdbg" }, Env.Dialogs(() => new EcgFileDal().DownloadJtxdReport("P1006", "1", "周八")));
        }

        [Fact]
        public void RoutineReportRoundTripsAndACorruptCacheGivesAnEmptyReport()
        {
            Clean("P1005");
            Assert.Equal(new[] { "jtxdbg" }, Env.Dialogs(() => new EcgFileDal().DownloadJtxdReport("P1005", "1", "孙七")));
            // Counts from the server's routine report: 2 event strips, 12 per-lead strips and 26
            // statistics rows.
            ReportModel r = new EcgFileDal().ReadJtReport("P1005");
            Assert.Equal("孙七", r.dtxd.Xm);
            Assert.Equal(2, r.xdpd.Count);
            Assert.Equal(12, r.xdccpd.Count);
            Assert.Equal(26, r.xlby.Count);

            // A cache that is not valid JSON makes ReadJtReport return a model with a null dtxd
            // instead of throwing. The failure is logged in the day's log file.
            File.WriteAllText(User.Dir_Ecg + "P1005", "{ not json");
            r = new EcgFileDal().ReadJtReport("P1005");
            Assert.Null(r.dtxd);
            Assert.Contains("异常信息", File.ReadAllText(User.Dir_Log + DateTime.Now.ToString("yyyy-MM-dd") + ".log"));
        }

        [Fact]
        public void ReportDateShiftsEveryTimeInTheConclusion()
        {
            // Jlrq is the report's own date. EcgReportSet.report moves every time in Zj_bg by the
            // gap between Jlrq and the date passed in.
            ReportModel r = new ReportModel { dtxd = new Dtxd { Jlrq = "2026年12月11日", Xm = "孙七", Zdjg7 = " x ",
                Zj_bg = "最快心率发生于2026-12-11日10时15分；最慢心率发生于12月12日3时20分。" } };
            // A date on the same day shifts nothing. The same instance comes back, and Zdjg7 is
            // not even trimmed.
            Assert.Same(r, EcgReportSet.report(new DateTime(2026, 12, 11, 23, 0, 0), r));
            Assert.Equal(" x ", r.dtxd.Zdjg7);

            // Three days later, both the dash form and the yearless form come out in the full
            // year-month-day form, with hours zero-padded so 3 becomes 03. Zdjg7 is trimmed on
            // this path.
            r = EcgReportSet.report(new DateTime(2026, 12, 14), r);
            Assert.Equal("最快心率发生于2026年12月14日10时15分；最慢心率发生于2026年12月15日03时20分。", r.dtxd.Zj_bg);
            Assert.Equal("x", r.dtxd.Zdjg7);

            // Two times as far apart as the shift: each moves once.
            r.dtxd.Jlrq = "2026年12月14日";
            // The second time equals the first plus the shift. If replacements were applied one
            // after another, the first time's new text would match the second and be shifted
            // twice.
            r.dtxd.Zj_bg = "2026年12月14日10时15分，2026年12月17日10时15分";
            r = EcgReportSet.report(new DateTime(2026, 12, 17), r);
            Assert.Equal("2026年12月17日10时15分，2026年12月20日10时15分", r.dtxd.Zj_bg);
        }

        static string Text(string pdf)
        {
            // Pulls the text out with the external pdftotext tool, which must be on PATH. The "-"
            // argument sends the text to standard output, read as UTF-8 so CJK text survives.
            using (Process p = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf.Replace('\\', '/') + "\" -") { RedirectStandardOutput = true, UseShellExecute = false, StandardOutputEncoding = System.Text.Encoding.UTF8 }))
                return p.StandardOutput.ReadToEnd();
        }

        static EcgReport Downloaded(string pid)
        {
            // Fetches the report JSON straight from the server with id PID_1, skipping the local
            // cache, so each call returns a fresh copy.
            return JsonConvert.DeserializeObject<EcgReport>(RequestDAL.GetResult("ecg", "0", pid + "_1").msg);
        }

        [Fact]
        public void HolterPdfsKeepEveryEventTheReviewerAndPerThousandBeats()
        {
            EcgPatientModel p = Patient("P1005", "孙七");
            EcgReport r = Downloaded("P1005");
            // Pads the events to 20 by repeating the first. With 20 events, the second document
            // must come to exactly two pages.
            while (r.Xdpds.Count < 20)
                r.Xdpds.Add(r.Xdpds[0]);
            new EcgPdf().PdfS(r, p, 2);
            Assert.Equal(2, Pages(Pdfs("P1005")[1]));
            // The per-thousand figure is the Ssz total over the first 26 rows × 1000 / Xbgs,
            // rounded to 2 places. For example, 50 over 100000 beats gives 0.5, and that text must
            // appear in the PDF.
            int ssz = r.Xlsctjbs.Take(26).Sum(x => Convert.ToInt32(x.Ssz));
            Assert.Contains(Math.Round(ssz * 1000.0 / Convert.ToDouble(r.Dtxd.Xbgs), 2).ToString(), Text(Pdfs("P1005")[1]));

            // The reviewer's name is drawn in the body font when there is no signature font.
            File.WriteAllText(User.rootdir + "\\EuholterSet.dll", "{\"Header\":\"测试医院\",\"DoctorName\":true,\"ChenckDoctor\":true,\"ChenckDoctorName\":\"王审核\"}");
            // The signature font is moved aside and always moved back in finally, so later tests
            // still find it even if PdfS throws.
            string sign = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fenmenia.ttf");
            File.Move(sign, sign + ".away");
            try
            {
                new EcgPdf().PdfS(Downloaded("P1005"), p, 1);
            }
            finally
            {
                File.Move(sign + ".away", sign);
            }
            string main = Text(Pdfs("P1005")[0]);
            Assert.Contains("王审核", main);
            Assert.Contains("主报告", main);

            // A table short of its 26 rows is an error for the caller, and no file is left.
            File.Delete(Pdfs("P1005")[1]);
            // Removing a row leaves 25 of the 26 rows the page reads. The stale PDF was deleted
            // first, so the final assert shows that the failed run wrote no file.
            r.Xlsctjbs.RemoveAt(0);
            Assert.ThrowsAny<ArgumentOutOfRangeException>(() => new EcgPdf().PdfS(r, p, 2));
            Assert.False(File.Exists(Pdfs("P1005")[1]));
        }

        [Fact]
        public void DownloadReportClosesWhenThePagesFail()
        {
            // Caches a report one statistics row short, so building the pages fails inside the
            // download window.
            EcgReport r = Downloaded("P1005");
            r.Xlsctjbs.RemoveAt(0);
            File.WriteAllText(User.Dir_Ecg + "P1005", JsonConvert.SerializeObject(r));
            bool stuck = false;
            // If the window never closes, this WinForms timer closes it after 20 seconds on the
            // ShowDialog message loop and marks the run as stuck.
            System.Windows.Forms.Timer guard = new System.Windows.Forms.Timer { Interval = 20000 };
            guard.Tick += (s, e) => { guard.Stop(); stuck = true; System.Windows.Forms.Application.OpenForms.OfType<DownloadReport>().ToList().ForEach(f => f.Close()); };
            guard.Start();
            var shown = Env.Dialogs(() => new DownloadReport(Patient("P1005", "孙七")).ShowDialog(), "DownloadReport");
            guard.Stop();
            Assert.False(stuck);
            Assert.Equal(new[] { "DownloadReport", "MessageBox:" }, shown);
        }

        static ReportModel Routine()
        {
            // Downloads the routine report through its window, discarding the window list, and
            // returns the parsed cache.
            Env.Dialogs(() => new EcgFileDal().DownloadJtxdReport("P1005", "1", "孙七"));
            return new EcgFileDal().ReadJtReport("P1005");
        }

        static byte[] Pixels(Bitmap b)
        {
            // Locks the bitmap as 32bpp ARGB, which lies in memory as B, G, R, A per pixel. At 4
            // bytes per pixel the stride equals width×4, so the (y×width+x)×4 indexing in Moved
            // holds.
            var d = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            byte[] px = new byte[d.Stride * d.Height];
            System.Runtime.InteropServices.Marshal.Copy(d.Scan0, px, 0, px.Length);
            b.UnlockBits(d);
            return px;
        }

        static Bitmap OnPage(Action<Graphics> paint)
        {
            // A blank white page at the size the page painters draw on.
            Bitmap b = new Bitmap(820, 1140);
            using (Graphics g = Graphics.FromImage(b))
            {
                g.Clear(Color.White);
                paint(g);
            }
            return b;
        }

        [Fact]
        public void StatisticsPagesTotalTheColumnsTheyShowAndDrawAnEmptyRecording()
        {
            ReportModel r = Routine();
            EcgPatientModel p = Patient("P1005", "孙七");
            PaintReport pr = new PaintReport();
            using (Bitmap res = new Bitmap(10, 10))
            using (Graphics rg = Graphics.FromImage(res))
            {
                // Two of these drawers return their own bitmap. The other two paint onto a white
                // page.
                var pages = new Func<Bitmap>[]
                {
                    () => (Bitmap)pr.XlscImg(r, p, "x", rg),
                    () => (Bitmap)pr.EN_XlscImg(r, p, "x", rg),
                    () => OnPage(g => pr.PaintxXlsctjb(r, p, "x", g)),
                    () => OnPage(g => pr.EN_PaintxXlsctjb(r, p, "x", g)),
                };
                foreach (var draw in pages)
                {
                    // The trigeminy total is the sum of the column above it, so a field the rows
                    // do not show changes nothing.
                    byte[] before;
                    using (Bitmap b = draw())
                        before = Pixels(b);
                    // Every row's Sss is set to 999. Identical pixels show that this field is
                    // neither drawn nor added into any total.
                    r.xlsc.ForEach(x => x.Sss = "999");
                    using (Bitmap b = draw())
                        Assert.Equal(before, Pixels(b));
                }
                // An unanalysed recording has no heart rates to average.
                r.xlsc.ForEach(x => { x.Min = x.Avg = x.Max = "0"; });
                foreach (var draw in pages)
                    draw().Dispose();
            }
        }

        /// <summary>Mean heights of the pixels drawn only with lead's samples all 0, and only with them all 40.</summary>
        static double[] Moved(ReportModel r, int lead, bool strip, Func<ReportModel, Bitmap> draw)
        {
            // rows[k] holds, per pixel row, the count of trace pixels when every sample of the
            // lead is k×40.
            var rows = new double[2][];
            for (int k = 0; k < 2; k++)
            {
                string samples = string.Join(";", Enumerable.Repeat(k * 40, 800));
                if (strip)
                {
                    // A strip's HolterData holds all leads separated by '@', and only the chosen
                    // lead is replaced. In the other mode each lead is its own xdccpd entry.
                    string[] leads = r.xdpd[0].HolterData.Split('@');
                    leads[lead] = samples;
                    r.xdpd[0].HolterData = string.Join("@", leads);
                }
                else
                    r.xdccpd[lead].HolterData = samples;
                using (Bitmap b = draw(r))
                {
                    byte[] px = Pixels(b);
                    // A trace pixel is mostly opaque with green under 60, which picks out dark or
                    // red ink on the white page.
                    rows[k] = Enumerable.Range(0, b.Height).Select(y => (double)Enumerable.Range(0, b.Width).Count(x => px[(y * b.Width + x) * 4 + 3] > 128 && px[(y * b.Width + x) * 4 + 1] < 60)).ToArray();
                }
            }
            // Rows that darkened only in one drawing: where the trace was, and where it went.
            Func<int, double> mean = k => Enumerable.Range(0, rows[0].Length).Where(y => rows[k][y] > rows[1 - k][y] + 100).DefaultIfEmpty(-1000).Average();
            return new[] { mean(0), mean(1) };
        }

        [Fact]
        public void EveryLeadIsDrawnBesideItsLabelUprightOnEveryEventPage()
        {
            ReportModel r = Routine();
            EcgPatientModel p = Patient("P1005", "孙七");
            PaintReport pr = new PaintReport();
            using (Bitmap res = new Bitmap(10, 10))
            using (Graphics rg = Graphics.FromImage(res))
            {
                var pages = new (string, bool, Func<ReportModel, Bitmap>)[]
                {
                    ("XdpdImg", true, m => (Bitmap)pr.XdpdImg(m, p, "x", rg, 1, 0)),
                    ("EN_XdpdImg", true, m => (Bitmap)pr.EN_XdpdImg(m, p, "x", rg, 1, 0)),
                    ("XdccpdImg", false, m => (Bitmap)pr.XdccpdImg(m, p, "x", rg, 1, 0)),
                    ("EN_XdccpdImg", false, m => (Bitmap)pr.EN_XdccpdImg(m, p, "x", rg, 1, 0)),
                    ("PaintXdpd", true, m => OnPage(g => pr.PaintXdpd(m, p, "x", g, 1))),
                    ("EN_PaintXdpd", true, m => OnPage(g => pr.EN_PaintXdpd(m, p, "x", g, 1))),
                    ("PaintXdccpd", false, m => OnPage(g => pr.PaintXdccpd(m, p, "x", g, 1))),
                    ("EN_PaintXdccpd", false, m => OnPage(g => pr.EN_PaintXdccpd(m, p, "x", g, 1))),
                    ("PrintXdpd", true, m => OnPage(g => pr.PrintXdpd(m, p, "x", g, 1, 0))),
                    ("EN_PrintXdpd", true, m => OnPage(g => pr.EN_PrintXdpd(m, p, "x", g, 1, 0))),
                    ("PrintXdccpd", false, m => OnPage(g => pr.PrintXdccpd(m, p, "x", g, 1, 0))),
                    ("EN_PrintXdccpd", false, m => OnPage(g => pr.EN_PrintXdccpd(m, p, "x", g, 1, 0))),
                };
                // The labels' tops: I, III, AVR and V6.
                var labels = new[] { (0, 140), (2, 302), (5, 545), (11, 1031) };
                // Each of the 12 drawers is checked on four leads. The flat trace at 0 must sit
                // within 30 px of the lead's label top. The trace at 40 must sit higher, at a
                // smaller y, or the lead is drawn upside down.
                foreach (var (name, strip, draw) in pages)
                    foreach (var (lead, label) in labels)
                    {
                        double[] y = Moved(r, lead, strip, draw);
                        Assert.True(Math.Abs(y[0] - label) < 30, name + " lead " + lead + " at " + y[0]);
                        Assert.True(y[1] < y[0], name + " lead " + lead + " upside down");
                    }
                // The scale note stands under the header of the second printed event page as of the first.
                r.xdpd[1].HolterData = r.xdpd[0].HolterData;
                // Takes pixel rows 122–133 (12 rows × 820 px × 4 bytes) of printed event pages 0
                // and 1. The second strip gets the first's data, so only the header area could
                // differ.
                var notes = Enumerable.Range(0, 2).Select(n => { using (Bitmap b = OnPage(g => pr.PrintXdpd(r, p, "x", g, 1, n))) return Pixels(b).Skip(122 * 820 * 4).Take(12 * 820 * 4).ToArray(); }).ToList();
                Assert.Equal(notes[0], notes[1]);
            }
        }

        [Fact]
        public void ReportSettingsDefaultsAreWrittenAndReadBack()
        {
            // With no settings file, GetReportSet writes one with defaults: doctor names shown and
            // English off.
            ReportSetModel rs = new EcgFileDal().GetReportSet();
            Assert.True(rs.DoctorName && rs.HospitalDoctorName && !rs.En);
            Assert.True(File.Exists(User.rootdir + "\\EuholterSet.dll"));
            // A file that sets only some fields is read back with those values.
            File.WriteAllText(User.rootdir + "\\EuholterSet.dll", "{\"Header\":\"测试医院\",\"En\":true}");
            rs = new EcgFileDal().GetReportSet();
            Assert.Equal("测试医院", rs.Header);
            Assert.True(rs.En);
        }

        [Fact]
        public void EnglishReportIsTranslatedOnceThenReadFromItsCache()
        {
            Clean("P1005");
            File.WriteAllText(User.rootdir + "\\EuholterSet.dll", "{\"En\":true,\"DoctorName\":true,\"Header\":\"x\"}");
            Env.Dialogs(() => new EcgFileDal().GetReportInfo(Patient("P1005", "孙七")), "DownloadReport");
            // The English translation is cached as a separate file, "en" plus the PID, beside the
            // plain cache.
            EcgReport en = JsonConvert.DeserializeObject<EcgReport>(File.ReadAllText(User.Dir_Ecg + "enP1005"));
            Assert.StartsWith("Sinus rhythm, average heart rate 72 bpm", en.Dtxd.Zj_bg);
            Assert.Equal("1.Sinus rhythm", en.Dtxd.Zdjg1);
            Assert.Equal("Ventricular premature beat", en.Xdpds[0].Zdmc);
            Assert.True(Pdfs("P1005").All(File.Exists));

            // Each "dst" in the server's translation log is one translation answered. The count
            // must not grow when the PDFs are rebuilt from the English cache.
            int asked = Regex.Matches(Env.ServerFile("translate.json"), "\"dst\"").Count;
            foreach (string pdf in Pdfs("P1005"))
                File.Delete(pdf);
            Env.Dialogs(() => new EcgFileDal().DownloadReport(Patient("P1005", "孙七")), "DownloadReport");
            Assert.Equal(asked, Regex.Matches(Env.ServerFile("translate.json"), "\"dst\"").Count);
            Assert.True(Pdfs("P1005").All(File.Exists));
        }
    

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void RoutineReportPagesDrawOnScreenAsImagesAndInPrint(bool en)
        {
            Clean("P1005");
            // The theory runs both languages with the same header, so the page 0 header pixel is
            // checked either way.
            File.WriteAllText(User.rootdir + "\\EuholterSet.dll", "{\"En\":" + en.ToString().ToLower() + ",\"DoctorName\":true,\"Header\":\"星河远程心电中心\"}");
            Env.Dialogs(() => new EcgFileDal().DownloadJtxdReport("P1005", "1", "孙七"));
            jtxdbg form = new jtxdbg("P1005");
            var shown = Env.Dialogs(() =>
            {
                for (int page = 0; page < 5; page++)
                    using (Bitmap b = new Bitmap(900, 2400))
                    using (Graphics g = Graphics.FromImage(b))
                    {
                        g.Clear(Color.White);
                        // Pages 0–4 are painted on screen. On page 0, the pixel at (400, 130) must
                        // be dark, where the header is expected.
                        form.PaintPage(page, g);
                        if (page == 0)
                            Assert.True(b.GetPixel(400, 130).GetBrightness() < 0.5f);
                    }
                // PrintPages yields one drawing action per printed page, each run on its own
                // bitmap.
                foreach (var print in form.PrintPages())
                    using (Bitmap b = new Bitmap(900, 1200))
                    using (Graphics g = Graphics.FromImage(b))
                        print(g);
                // Export writes six images. The first and the third are both 2460×3420.
                var files = form.ExportImages();
                Assert.Equal(6, files.Count);
                using (Image first = Image.FromStream(new MemoryStream(File.ReadAllBytes(files[0]))))
                    Assert.Equal(new Size(2460, 3420), first.Size);
                using (Image strip = Image.FromStream(new MemoryStream(File.ReadAllBytes(files[2]))))
                    Assert.Equal(new Size(2460, 3420), strip.Size);
            });
            // None of the painting, printing or exporting may open a window or message box.
            Assert.Empty(shown);
        }
    }
}
