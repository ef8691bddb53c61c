// Stand-in for the maker's shared library (namespace IronSoftware), which is not served:
// only the member the built files call. It writes each message to standard error.
using System;

namespace IronSoftware
{
    public static class Logger
    {
        public static void Log(string message, ConsoleColor color)
        {
            Console.Error.WriteLine(message);
        }
    }
}
