// Stand-in for System.Security.Principal.WindowsIdentity (Windows only): the current user of this machine, whose
// security identifier is written as a Unix user id (S-1-22-1-uid).
namespace System.Security.Principal
{
    public class WindowsIdentity
    {
        private WindowsIdentity(SecurityIdentifier user) => User = user;

        public SecurityIdentifier User { get; }

        public static WindowsIdentity GetCurrent()
        {
            var uid = File.Exists("/proc/self/status")
                ? File.ReadLines("/proc/self/status").First(l => l.StartsWith("Uid:")).Split('\t', StringSplitOptions.RemoveEmptyEntries)[1]
                : Environment.UserName;
            return new WindowsIdentity(new SecurityIdentifier("S-1-22-1-" + uid));
        }
    }

    public class SecurityIdentifier(string sddlForm)
    {
        public string Value { get; } = sddlForm;

        public override string ToString() => Value;
    }
}
