// Stand-in for WMI (System.Management), which Mono does not implement: its
// ManagementObjectSearcher.Get() throws NotImplementedException. This replacement holds only the
// members the program calls. It answers "SELECT * FROM <class>" from a plain text file that
// describes the simulated machine: one "[Class]" line starts an object, "Name=Value" lines give
// its properties, "#" starts a comment. The file is read on every query, so editing it while the
// program runs is plugging or unplugging a device. Its path is $WMI_DEVICES, else wmi.devices
// beside the program.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        readonly string query;

        public ManagementObjectSearcher(string queryString)
        {
            query = queryString;
        }

        /// <summary>
        /// The scope is ignored here, unlike WMI, which queries the namespace it names (such as
        /// root\cimv2); every query reads the same device file.
        /// </summary>
        public ManagementObjectSearcher(string scope, string queryString) : this(queryString)
        {
        }

        public ManagementObjectCollection Get()
        {
            // Only "SELECT * FROM" a single class is accepted; a WHERE clause or a property list,
            // which WQL allows, throws ManagementException here.
            Match m = Regex.Match(query, @"^\s*SELECT\s+\*\s+FROM\s+(\w+)\s*$", RegexOptions.IgnoreCase);
            if (!m.Success)
                throw new ManagementException("Invalid query: " + query);
            string path = Environment.GetEnvironmentVariable("WMI_DEVICES");
            if (string.IsNullOrEmpty(path))
                path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "wmi.devices");
            List<ManagementObject> found = new List<ManagementObject>();
            ManagementObject current = null;
            foreach (string raw in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    current = string.Equals(line.Substring(1, line.Length - 2), m.Groups[1].Value, StringComparison.OrdinalIgnoreCase)
                        ? new ManagementObject() : null;
                    if (current != null)
                        found.Add(current);
                }
                else if (current != null && line.Contains("="))
                {
                    int i = line.IndexOf('=');
                    // Every property value is stored as a string, unlike WMI, which gives typed
                    // values such as integers for numeric properties.
                    current.properties[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
                }
            }
            return new ManagementObjectCollection(found);
        }
    }

    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message)
        {
        }
    }

    public class ManagementObject
    {
        internal readonly Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object this[string propertyName]
        {
            get
            {
                object value;
                if (!properties.TryGetValue(propertyName, out value))
                    throw new ManagementException("Not found: " + propertyName);
                return value;
            }
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        readonly List<ManagementObject> items;

        internal ManagementObjectCollection(List<ManagementObject> items)
        {
            this.items = items;
        }

        public ManagementObjectEnumerator GetEnumerator()
        {
            return new ManagementObjectEnumerator(items);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public class ManagementObjectEnumerator : IEnumerator, IDisposable
        {
            readonly List<ManagementObject> items;
            int index = -1;

            internal ManagementObjectEnumerator(List<ManagementObject> items)
            {
                this.items = items;
            }

            public ManagementObject Current
            {
                get { return items[index]; }
            }

            object IEnumerator.Current
            {
                get { return Current; }
            }

            public bool MoveNext()
            {
                return ++index < items.Count;
            }

            public void Reset()
            {
                index = -1;
            }

            public void Dispose()
            {
            }
        }
    }
}
