// Stand-in for WMI, the Windows Management Instrumentation behind System.Management: Mono's System.Management
// throws NotImplementedException for every query. Mono loads an assembly of that name from the program's
// folder before its own, so this one answers instead, with the types and members 187 SysHardwareInfo.cs
// uses. It answers the query "select ... from Win32_Processor" from the Linux kernel's /proc/cpuinfo: one
// processor for each distinct model name, with its Name. Other classes are not known here.
[assembly: System.Reflection.AssemblyVersion("4.0.0.0")]

namespace System.Management
{
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Text.RegularExpressions;

    public class ConnectionOptions
    {
    }

    public class ManagementScope
    {
        /// <summary>
        /// The path and options are dropped here, while the real ManagementScope keeps them as its
        /// Path and Options and connects to that namespace.
        /// </summary>
        public ManagementScope(string path, ConnectionOptions options)
        {
        }
    }

    public class ObjectQuery
    {
        public ObjectQuery(string query)
        {
            QueryString = query;
        }

        public string QueryString { get; private set; }
    }

    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object this[string propertyName]
        {
            // A property never set throws KeyNotFoundException here, where the real class throws
            // ManagementException; a processor from Get holds only Name.
            get { return properties[propertyName]; }
            set { properties[propertyName] = value; }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
    }

    public class ManagementObjectSearcher
    {
        private readonly ObjectQuery query;

        /// <summary>
        /// The scope is ignored, unlike the real searcher, which runs the query in it.
        /// </summary>
        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
        {
            this.query = query;
        }

        public ManagementObjectCollection Get()
        {
            Match select = Regex.Match(query.QueryString, @"^\s*select\s+.+\s+from\s+(\w+)\s*$", RegexOptions.IgnoreCase);
            if (!select.Success || !select.Groups[1].Value.Equals("Win32_Processor", StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException("Only Win32_Processor is known here: " + query.QueryString);
            }

            List<ManagementObject> processors = new List<ManagementObject>();
            List<string> names = new List<string>();
            foreach (string line in File.ReadAllLines("/proc/cpuinfo"))
            {
                Match name = Regex.Match(line, @"^(model name|Processor)\s*:\s*(.*)$");
                if (name.Success && !names.Contains(name.Groups[2].Value))
                {
                    names.Add(name.Groups[2].Value);
                    ManagementObject processor = new ManagementObject();
                    processor["Name"] = name.Groups[2].Value;
                    processors.Add(processor);
                }
            }
            return new ManagementObjectCollection(processors);
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public ManagementObjectEnumerator GetEnumerator()
        {
            return new ManagementObjectEnumerator(objects.GetEnumerator());
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public class ManagementObjectEnumerator : IEnumerator, IDisposable
        {
            private List<ManagementObject>.Enumerator objects;

            internal ManagementObjectEnumerator(List<ManagementObject>.Enumerator objects)
            {
                this.objects = objects;
            }

            public ManagementBaseObject Current
            {
                get { return objects.Current; }
            }

            object IEnumerator.Current
            {
                get { return Current; }
            }

            public bool MoveNext()
            {
                return objects.MoveNext();
            }

            public void Reset()
            {
                throw new NotSupportedException();
            }

            public void Dispose()
            {
                objects.Dispose();
            }
        }
    }
}
