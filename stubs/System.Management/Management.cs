// Stand-in for WMI (System.Management): Mono throws NotImplementedException for every query.
// Only the members that Evdania.Util calls. A query "SELECT p1, p2 FROM Klasse" is answered for the
// two classes the callers ask for, from what this machine reports; any other class gives no rows.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        private readonly string _query;

        public ManagementObjectSearcher(string queryString)
        {
            _query = queryString;
        }

        public ManagementObjectCollection Get()
        {
            var m = Regex.Match(_query, @"^\s*SELECT\s+(.+?)\s+FROM\s+(\w+)\s*$", RegexOptions.IgnoreCase);
            var rows = new List<ManagementObject>();
            if (!m.Success)
                throw new ArgumentException("Invalid query: " + _query);
            var props = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            switch (m.Groups[2].Value.ToLowerInvariant())
            {
                case "win32_operatingsystem":
                    props["Caption"] = Environment.OSVersion.VersionString;
                    rows.Add(new ManagementObject(props));
                    break;
                case "win32_computersystem":
                    props["TotalPhysicalMemory"] = TotalPhysicalMemory();
                    rows.Add(new ManagementObject(props));
                    break;
            }
            return new ManagementObjectCollection(rows);
        }

        private static ulong? TotalPhysicalMemory()
        {
            // /proc/meminfo: "MemTotal:       16318412 kB"
            const string meminfo = "/proc/meminfo";
            if (!File.Exists(meminfo))
                return null;
            var line = File.ReadLines(meminfo).FirstOrDefault(l => l.StartsWith("MemTotal:"));
            var kb = line == null ? null : Regex.Match(line, @"\d+").Value;
            return string.IsNullOrEmpty(kb) ? (ulong?)null : ulong.Parse(kb) * 1024;
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> _rows;

        internal ManagementObjectCollection(List<ManagementObject> rows)
        {
            _rows = rows;
        }

        public IEnumerator GetEnumerator()
        {
            return _rows.GetEnumerator();
        }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, object> _props;

        internal ManagementObject(Dictionary<string, object> props)
        {
            _props = props;
        }

        public object GetPropertyValue(string propertyName)
        {
            return _props[propertyName];
        }
    }
}
