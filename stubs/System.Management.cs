// Stand-in for System.Management (WMI) off Windows, where there is no WMI host. The objects live
// in wmi_objects.txt next to the executable, one a line: the class name, then its properties as
// Name=Value, all separated by '|':
//   Win32_USBHub|DeviceID=USB\VID_046D&PID_0A90\5&2F1A|Name=USB Composite Device
// The file is read again on every query, so a device is plugged or unplugged by editing it.
// A query is SELECT ... FROM class, with an optional WHERE property LIKE '...' (% and _ are
// wildcards, \\ and \' escapes, case-insensitive); every object returned has all its properties.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        private static readonly string FilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "wmi_objects.txt");

        private readonly string queryString;

        public ManagementObjectSearcher(string queryString)
        {
            this.queryString = queryString;
        }

        public ManagementObjectCollection Get()
        {
            Match query = Regex.Match(queryString,
                @"^\s*SELECT\s+.+?\s+FROM\s+(\w+)(?:\s+WHERE\s+(\w+)\s+LIKE\s+'((?:[^'\\]|\\.)*)')?\s*$",
                RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!query.Success)
            {
                throw new ArgumentException("Invalid query: " + queryString);
            }

            Regex like = null;
            if (query.Groups[2].Success)
            {
                string pattern = Regex.Replace(query.Groups[3].Value, @"\\(.)|%|_|[^\\%_]+", m =>
                    m.Groups[1].Success ? Regex.Escape(m.Groups[1].Value)
                    : m.Value == "%" ? ".*"
                    : m.Value == "_" ? "."
                    : Regex.Escape(m.Value));
                like = new Regex("^" + pattern + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            }

            var objects = new List<ManagementObject>();
            foreach (string line in File.ReadAllLines(FilePath))
            {
                string[] parts = line.Split('|');
                if (!parts[0].Trim().Equals(query.Groups[1].Value, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                var properties = parts.Skip(1)
                    .Select(p => p.Split(new[] { '=' }, 2))
                    .Where(p => p.Length == 2)
                    .ToDictionary(p => p[0].Trim(), p => (object)p[1].Trim(), StringComparer.OrdinalIgnoreCase);
                if (like == null || (properties.TryGetValue(query.Groups[2].Value, out object value) && like.IsMatch(value.ToString())))
                {
                    objects.Add(new ManagementObject(properties));
                }
            }
            return new ManagementObjectCollection(objects);
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator() => objects.GetEnumerator();

        public void Dispose()
        {
        }
    }

    public class ManagementBaseObject : IDisposable
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementBaseObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        public object this[string propertyName] => GetPropertyValue(propertyName);

        /// <summary>
        /// A property that the object's line does not hold reads as null.
        /// </summary>
        public object GetPropertyValue(string propertyName)
        {
            properties.TryGetValue(propertyName, out object value);
            return value;
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        internal ManagementObject(Dictionary<string, object> properties) : base(properties)
        {
        }
    }
}
