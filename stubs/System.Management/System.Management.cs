// Stand-in for System.Management (WMI, Windows Management Instrumentation), which Mono does not
// implement: only the members that welvatro.xbsstadencrypt uses. It knows one class,
// Win32_Processor, whose one instance has this machine's own id as ProcessorId; any other class
// or object is not found (there is no c: drive here).
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message) { }
    }

    public class PropertyData
    {
        public object Value;
    }

    public class ManagementObjectCollection : List<ManagementObject> { }

    public class ManagementClass
    {
        private readonly string path;

        public ManagementClass(string path) { this.path = path; }

        public ManagementObjectCollection GetInstances()
        {
            ManagementObject obj = new ManagementObject(path);
            obj.Get();
            return new ManagementObjectCollection { obj };
        }
    }

    public class ManagementObject
    {
        private readonly string path;
        public readonly Dictionary<string, PropertyData> Properties = new Dictionary<string, PropertyData>(StringComparer.OrdinalIgnoreCase);

        public ManagementObject(string path) { this.path = path; }

        public void Get()
        {
            if (!path.Equals("Win32_Processor", StringComparison.OrdinalIgnoreCase))
                throw new ManagementException("Not found");
            Properties["ProcessorId"] = new PropertyData { Value = File.ReadAllText("/etc/machine-id").Substring(0, 16).ToUpperInvariant() };
        }

        public object GetPropertyValue(string name)
        {
            return Properties[name].Value;
        }
    }
}
