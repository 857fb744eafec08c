// Stand-in for System.Management (WMI), whose Mono copy throws NotImplementedException.
// Answers the three queries the program makes from this machine's own files:
// Win32_Processor -> ProcessorId from /proc/cpuinfo, CIM_Card -> SerialNumber from
// /sys/class/dmi/id/board_serial, CIM_OperatingSystem -> SerialNumber from /etc/machine-id.
// A query whose data is missing, and any other query, yields no object.
using System;
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        private readonly string query;

        /// <summary>
        /// The scope is ignored here; the real searcher connects to the WMI namespace it names.
        /// </summary>
        public ManagementObjectSearcher(string scope, string query)
        {
            this.query = query;
        }

        /// <summary>
        /// Returns a List, where System.Management returns a ManagementObjectCollection.
        /// </summary>
        public List<ManagementObject> Get()
        {
            List<ManagementObject> result = new List<ManagementObject>();
            string q = query.Trim();
            string name = null, value = null;
            if (q.Equals("SELECT * FROM Win32_Processor", StringComparison.OrdinalIgnoreCase))
            {
                name = "ProcessorId";
                value = ProcessorId();
            }
            else if (q.Equals("SELECT * FROM CIM_Card", StringComparison.OrdinalIgnoreCase))
            {
                name = "SerialNumber";
                value = ReadFile("/sys/class/dmi/id/board_serial");
            }
            else if (q.Equals("SELECT * FROM CIM_OperatingSystem", StringComparison.OrdinalIgnoreCase))
            {
                name = "SerialNumber";
                value = ReadFile("/etc/machine-id");
            }
            if (!string.IsNullOrEmpty(value))
            {
                result.Add(new ManagementObject(name, value));
            }
            return result;
        }

        private static string ReadFile(string path)
        {
            try
            {
                return File.ReadAllText(path).Trim();
            }
            catch (Exception)
            {
                return null;
            }
        }

        // vendor_id, cpu family, model and stepping of the first processor, the numbers in hex.
        private static string ProcessorId()
        {
            string text = ReadFile("/proc/cpuinfo");
            if (text == null)
            {
                return null;
            }
            Dictionary<string, string> first = new Dictionary<string, string>();
            foreach (string line in text.Split('\n'))
            {
                if (line.Trim() == "")
                {
                    break;
                }
                int colon = line.IndexOf(':');
                if (colon > 0)
                {
                    first[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                }
            }
            string id = "";
            if (first.ContainsKey("vendor_id"))
            {
                id += first["vendor_id"];
            }
            foreach (string key in new[] { "cpu family", "model", "stepping" })
            {
                int number;
                if (first.ContainsKey(key) && int.TryParse(first[key], out number))
                {
                    id += number.ToString("X2");
                }
            }
            return id.Trim();
        }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        internal ManagementObject(string name, object value)
        {
            properties[name] = value;
        }

        /// <summary>
        /// Asking for a name other than the stored one throws KeyNotFoundException here, where the
        /// real ManagementBaseObject throws ManagementException.
        /// </summary>
        public object this[string name]
        {
            get { return properties[name]; }
        }
    }
}
