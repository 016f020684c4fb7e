// Stand-in for the COM "Windows Script Host Object Model" (IWshRuntimeLibrary), which Mono cannot
// load. Only the members that SystemDAL/ShortCut.cs calls. Save() writes the shortcut's fields to
// the .lnk path as plain "Name=Value" lines; CreateShortcut on an existing file reads them back.
using System.Collections.Generic;
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }

        string WorkingDirectory { get; set; }

        int WindowStyle { get; set; }

        void Save();
    }

    public class WshShellClass
    {
        public object CreateShortcut(string pathLink)
        {
            Shortcut s = new Shortcut { FullName = pathLink };
            if (File.Exists(pathLink))
            {
                Dictionary<string, string> f = new Dictionary<string, string>();
                foreach (string line in File.ReadAllLines(pathLink))
                {
                    int i = line.IndexOf('=');
                    if (i > 0)
                        f[line.Substring(0, i)] = line.Substring(i + 1);
                }
                string v;
                s.TargetPath = f.TryGetValue("TargetPath", out v) ? v : "";
                s.WorkingDirectory = f.TryGetValue("WorkingDirectory", out v) ? v : "";
                s.WindowStyle = f.TryGetValue("WindowStyle", out v) ? int.Parse(v) : 1;
            }
            return s;
        }

        class Shortcut : IWshShortcut
        {
            public string FullName;

            public string TargetPath { get; set; }

            public string WorkingDirectory { get; set; }

            public int WindowStyle { get; set; }

            public void Save()
            {
                File.WriteAllLines(FullName, new[] { "TargetPath=" + TargetPath, "WorkingDirectory=" + WorkingDirectory, "WindowStyle=" + WindowStyle });
            }
        }
    }
}
