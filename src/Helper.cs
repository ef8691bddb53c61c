/*
 * Builds identifying strings: a device id from machine name, OS version and user name through the
 * DeviceId library, and an id for the first assembly on the call stack outside this one and
 * outside System.* assemblies. Both return an empty string when they cannot produce a value.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using DeviceId;

namespace Iron.WebScraper.Extensions
{
    internal static class Helper
    {
        public static string GetDeviceId()
        {
            try
            {
                return new DeviceIdBuilder().AddMachineName().AddOsVersion().AddUserName()
                    .ToString();
            }
            catch
            {
            }

            return "";
        }

        public static string GetCallingAssemblyId()
        {
            AssemblyName assemblyName = FindCallingAssembly()?.GetName();
            if (assemblyName != null)
            {
                return GetAssemblyNameId(assemblyName.Name);
            }

            return "";
        }

        private static string GetAssemblyNameId(string name)
        {
            Md5Hasher hasher = new Md5Hasher();
            byte[] b = hasher.ComputeHash(Encoding.UTF8.GetBytes(name));
            Guid guid = new Guid(b);
            // Md5Hasher's 16-byte digest is the size the Guid constructor needs; names containing
            // "Xi_" get "_xi" after the Guid text.
            return $"{guid}{((!name.Contains("Xi_")) ? "" : "_xi")}";
        }

        private static Assembly FindCallingAssembly()
        {
            StackTrace stackTrace = new StackTrace();
            for (int i = 0; i < stackTrace.FrameCount; i++)
            {
                StackFrame frame = stackTrace.GetFrame(i);
                MethodBase method = frame.GetMethod();
                Type declaringType = method.DeclaringType;
                // Frames with no declaring type are skipped; the walk starts at this method, so
                // the first match is the nearest caller outside the excluded assemblies.
                if (declaringType != null && declaringType.Assembly != typeof(Helper).Assembly &&
                    !declaringType.Assembly.FullName.StartsWith("System."))
                {
                    return declaringType.Assembly;
                }
            }

            return null;
        }
    }
}
