using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace braderex.Tests
{
    /// <summary>
    /// One stub server (stubs/server) on a free port with its own copy of the seed data, and a
    /// fresh working folder, as the program sees them after its start.
    /// </summary>
    public static class Env
    {
        public static readonly string Repo;
        public static readonly string Data;
        public static readonly string Api;
        public static readonly string Devices;
        static readonly Process server;

        static Env()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
                dir = Path.GetDirectoryName(dir);
            Repo = dir;
            string work = Path.Combine(Path.GetTempPath(), "braderex-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(work);
            Data = Path.Combine(work, "server");
            int port = FreePort();
            server = Process.Start(new ProcessStartInfo("python3", string.Format("\"{0}\" {1} \"{2}\"", Path.Combine(Repo, "stubs", "server", "server.py"), port, Data)) { UseShellExecute = false });
            AppDomain.CurrentDomain.ProcessExit += (s, e) => { try { server.Kill(); } catch { } };
            for (int i = 0; i < 100 && !Listening(port); i++)
                Thread.Sleep(100);
            Api = "http://127.0.0.1:" + port + "/";
            WebRequest.DefaultWebProxy = new WebProxy(Api);

            Devices = Path.Combine(work, "wmi.devices");
            Environment.SetEnvironmentVariable("WMI_DEVICES", Devices);
            Plug(null);
            Directory.CreateDirectory(Path.Combine(work, "app"));
            Environment.CurrentDirectory = Path.Combine(work, "app");
            // The report fonts the program keeps beside it; PaintReport reads euholter.ttf from
            // the folder it runs in.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "euholter.ttf"), Path.Combine(work, "app", "euholter.ttf"));
            Reset();
        }

        /// <summary>The settings that Program.Main reads, pointed at the stub server.</summary>
        public static void Reset()
        {
            User.Api1 = User.Api2 = Api;
            User.Code = "H0001";
            User.HospitalID = "1";
            User.RegName = "示例人民医院";
            User.EcgFileUploadUrl = Api + "upload.ashx";
            User.EcgQRUrl = Api + "patient.ashx?pid=";
            User.PayUrl = Api + "pay.ashx";
            UserLoad.CheckDir();
        }

        /// <summary>
        /// The WMI stand-in's device file: the simulated machine, with this Holter recorder
        /// ("VID_0400&amp;PID_C35D" …) plugged in, or none.
        /// </summary>
        public static void Plug(string vidPid, string more = "")
        {
            File.WriteAllText(Devices, File.ReadAllText(Path.Combine(Repo, "stubs", "wmi", "wmi.devices")).Split(new[] { "# The Holter" }, StringSplitOptions.None)[0]
                + (vidPid == null ? "" : "[Win32_USBControllerDevice]\nDependent=\\\\SIM\\root\\cimv2:Win32_PnPEntity.DeviceID=\"USB\\\\" + vidPid + "\\\\1\"\n") + more);
        }

        /// <summary>
        /// Runs a call that opens modal windows, and closes each window but those named in keep
        /// as soon as it shows. Returns the names of the windows that were shown, in order.
        /// </summary>
        public static List<string> Dialogs(Action call, params string[] keep)
        {
            List<string> shown = new List<string>();
            HashSet<Form> seen = new HashSet<Form>();
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Visible || !seen.Add(f))
                        continue;
                    // A message box is named by its caption.
                    shown.Add(f.GetType().Name == "MessageBoxForm" ? "MessageBox:" + f.Text : f.GetType().Name);
                    if (!keep.Contains(f.GetType().Name))
                        f.Close();
                }
            };
            t.Start();
            try
            {
                call();
            }
            finally
            {
                t.Stop();
            }
            return shown;
        }

        /// <summary>
        /// The serial blood-pressure recorder stand-in: a socat pty pair linked at dev, and
        /// stubs/devices/abp_device.py on its other end unless only the pair is wanted (then the
        /// test reads the other end, returned as Other). Disposing stops them.
        /// </summary>
        public sealed class Serial : IDisposable
        {
            public readonly string Other = Path.Combine(Path.GetTempPath(), "braderex-pty-" + Guid.NewGuid().ToString("N"));
            readonly Process socat, device;

            public Serial(string dev, bool withDevice)
            {
                socat = Process.Start(new ProcessStartInfo("socat", string.Format("pty,link={0},raw,echo=0 pty,link={1},raw,echo=0", dev, Other)) { UseShellExecute = false });
                for (int i = 0; i < 50 && !(File.Exists(dev) && File.Exists(Other)); i++)
                    Thread.Sleep(100);
                if (withDevice)
                    device = Process.Start(new ProcessStartInfo("python3", string.Format("\"{0}\" {1}", Path.Combine(Repo, "stubs", "devices", "abp_device.py"), Other)) { UseShellExecute = false });
                Thread.Sleep(300);
            }

            public void Dispose()
            {
                foreach (Process p in new[] { device, socat })
                    if (p != null)
                    {
                        p.Kill();
                        p.WaitForExit();
                    }
            }
        }

        public static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        static bool Listening(int port)
        {
            try
            {
                using (TcpClient c = new TcpClient("127.0.0.1", port))
                    return true;
            }
            catch
            {
                return false;
            }
        }

        public static string ServerFile(string name)
        {
            string path = Path.Combine(Data, name);
            return File.Exists(path) ? File.ReadAllText(path) : "";
        }
    }
}
