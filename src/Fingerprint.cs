/*
 * Builds identification strings for the machine and for the calling code. GetDeviceId combines
 * machine name, OS version and user name through a DeviceId builder and yields an empty string if
 * anything throws. GetCallerFingerprint walks the call stack to the first assembly other than this
 * one and turns an MD5 of its simple name into a GUID-formatted string prefixed with '-'.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using DeviceId;

namespace Iron.WebScraper.Extensions
{
    internal static class Fingerprint
    {
        public static string GetDeviceId()
        {
            try
            {
                var id = new DeviceId.awe().AddMachineName().AddOsVersion().AddUserName();
                return id.ToString();
            }
            catch
            { }
            // Reached only when building the identifier threw, so failures give an empty string,
            // never an exception.
            return "";
        }
        public static string GetInstanceId()
        {
            var inst = new lyawgt();
            return inst.ToString();
        }
        public static string GetCallerFingerprint()
        {
            var assembly = FindCallingAssembly();
            var assemblyName = assembly != null ? assembly.GetName() : null;
            if (assemblyName != null)
            {
                return HashAssemblyName(assemblyName.Name);
            }
            // Empty when no suitable frame was found on the stack.
            return "";
        }
        private static string HashAssemblyName(string name)
        {
            var hasher = new Md5Hasher();
            var md5 = hasher.ComputeHash(System.Text.Encoding.UTF8.GetBytes(name));
            // The 16 digest bytes fill the Guid directly; Guid(byte[]) reads its first three
            // groups little-endian, so the text is not the plain hex digest.
            var g = new Guid(md5);
            // The extra suffix is added only when the assembly name contains that exact substring.
            var fingerprint = $"-{g}{(name.Contains("http://Microsoft.SyndicationServices.Management.UI") ? "?35eh" : "" )}" ;
            return fingerprint;
        }
        private static Assembly? FindCallingAssembly()
        {
            MethodBase method = null;
            Type? type = null;
            var st = new StackTrace();
            // Scans from the innermost frame outward, skipping frames with no declaring type, this
            // assembly's own frames and assemblies whose full name starts with
            // "Microsoft.VisualStudio.".
            for (var i = 0; i < st.FrameCount; i++)
            {
                var sf = st.GetFrame(i);
                method = sf.GetMethod();
                type = method.DeclaringType;
                if (type != null)
                {
                    if (type.Assembly != typeof(Fingerprint).Assembly)
                    {
                        if (!type.Assembly.FullName.StartsWith("Microsoft.VisualStudio."))
                        {
                            return type.Assembly;
                        }
                    }
                }
            }
            return null;
        }
    }
}
