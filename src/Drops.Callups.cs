/*
 * Builds identifying strings for the current machine and for the calling assembly. GetMachineName
 * combines the machine name, OS version and user name through DeviceIdBuilder. GetAssemblyGuidID
 * walks the call stack to find the first caller outside this library, hashes that assembly's
 * simple name into a Guid, and marks test assemblies with a suffix.
 */
using System;
using System.Reflection;
using System.Text;
using DeviceId;

namespace Iron.WebScraper.Extensions
{
    internal static class MachineInfo
    {
        public static string GetMachineName()
        {
            try
            {
                var d = new DeviceIdBuilder().AddMachineName();
                d = d.AddOsVersion();
                d = d.AddUserName();
                var f = d.ToString();
                return f;
            }
            catch { }

            return "";
        }


        public static string GetCallerIP()
        {
            var de = new CallerIpAddress();
            return de.ToString();
        }
        public static string GetAssemblyGuidID()
        {

            var assembly = DetectAssembly();

            var assemblyName = assembly?.GetName();

            return assemblyName != null ? GenerateGuidName(assemblyName.Name) : "";
        }
        private static string GenerateGuidName(string name)
        {
            var generator = new NameHasher();


            var sourceBytes = Encoding.UTF8.GetBytes(name);
            var buffa = generator.ComputeHash(sourceBytes);

            // Guid(byte[]) throws unless the hash is exactly 16 bytes long.
            var guid = new Guid(buffa);


            // The match is case-sensitive: a name containing "Test" gets "-test", but one
            // containing only "test" does not.
            return string.Format("{0}{1}", guid, name.Contains("Test") ? "-test" : "");
        }




        private static Assembly DetectAssembly()
        {
            var stackTrace = new System.Diagnostics.StackTrace();


            for (int i = 0; i < stackTrace.FrameCount; i++)
            {
                var stackFrame = stackTrace.GetFrame(i);

                var callingMethod = stackFrame.GetMethod();
                var callingType = callingMethod.DeclaringType;

                // Frames are read from the innermost outward. Frames without a declaring type,
                // frames in the assembly that declares SerialCheck, and assemblies whose full name
                // starts with "System" are all skipped.
                if (callingType != null && callingType.Assembly != typeof(SerialCheck).Assembly)
                {
                    if (!callingType.Assembly.FullName.StartsWith("System"))
                    {
                        return callingType.Assembly;
                    }
                }
            }
            // No qualifying frame gives null, which GetAssemblyGuidID turns into an empty string.
            return null;
        }
    }
}
