// Stand-in for System.Management's WMI query of disk drives (Windows only): the serial numbers of this machine's disks,
// as Linux lists them under /sys/block.
namespace System.Management
{
    public class ManagementObjectSearcher(string queryString)
    {
        public string QueryString { get; } = queryString;

        public ManagementObjectCollection Get() => new(Directory.Exists("/sys/block")
            ? Directory.GetDirectories("/sys/block")
                .Select(disco => Path.Combine(disco, "device", "serial"))
                .Where(File.Exists)
                .Select(serie => new ManagementObject(new Dictionary<string, object> { ["SerialNumber"] = File.ReadAllText(serie).Trim() }))
                .ToList()
            : []);
    }

    public class ManagementObjectCollection(List<ManagementObject> objetos) : IEnumerable<ManagementObject>
    {
        public IEnumerator<ManagementObject> GetEnumerator() => objetos.GetEnumerator();

        Collections.IEnumerator Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ManagementObject(Dictionary<string, object> propiedades)
    {
        public object this[string propertyName] => propiedades.GetValueOrDefault(propertyName);
    }
}
