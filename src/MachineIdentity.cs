/*
 * Builds identifying strings for the current machine and for the assembly that called into this
 * code. GetDeviceId combines machine name, OS version and user name through the DeviceId builder.
 * GetCallingAssemblyId walks the stack to find the first outside assembly, then turns a hash of
 * its name into a Guid-based string.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using DeviceId;

namespace Iron.WebScraper.Extensions
{
    internal static class MachineIdentity
    {
        public static string GetDeviceId()
        {
            try
            {
                return new DeviceIdBuilder()
                    .AddMachineName()
                    .AddOsVersion()
                    .AddUserName()
                    .ToString();
            }
            catch
            {
            }

            // Any failure in the builder yields an empty string instead of an exception.
            return "";
        }


        public static string GetComponentsId()
        {
            var components = new cnblwc();
            return components.ToString();
        }


        public static string GetCallingAssemblyId()
        {
            var assembly = FindCallingAssembly();

            var name = assembly != null ? assembly.GetName() : null;
            if (name != null)
            {
                return BuildAssemblyId(name.Name);
            }
            return "";
        }

        private static string BuildAssemblyId(string assemblyName)
        {
            var hasher = new cnblvk();
            var hash = hasher.doqsfo(Encoding.UTF8.GetBytes(assemblyName));
            // Guid's byte-array constructor needs exactly 16 bytes, so doqsfo must return 16 bytes
            // or this throws.
            var id = new Guid(hash);
            return string.Format(cnblyf.terneb(17479), id,
                assemblyName.Contains(cnblyf.terneb(17583)) ? cnblyf.terneb(17576) : "");
        }


        private static Assembly FindCallingAssembly()
        {
            var trace = new StackTrace();
            for (var index = 0; index < trace.FrameCount; index++)
            {
                var frame = trace.GetFrame(index);
                var method = frame.GetMethod();
                var declaringType = method.DeclaringType;
                // Frames without a declaring type cannot be tied to an assembly and are skipped.
                if (declaringType == null)
                {
                    continue;
                }

                // Skips frames from this code's own assembly and from assemblies whose full name
                // starts with the given prefix. The first remaining frame, nearest the top of the
                // stack, decides the result.
                if (declaringType.Assembly != typeof(cnblvn).Assembly
                    && !declaringType.Assembly.FullName.StartsWith(cnblyf.terneb(17575)))
                {
                    return declaringType.Assembly;
                }
            }
            return null;
        }
    }
}
