// Stand-in for the maker's logging library (GfiLogging): writes timed lines to Computers.log
// beside the assemblies.
using System;
using System.IO;

namespace GfiLogging
{
    public static class GFILog
    {
        private static readonly object fileLock = new object();

        internal static void Write(string level, string format, object[] args)
        {
            string text = args == null || args.Length == 0 ? format : string.Format(format, args);
            lock (fileLock)
                File.AppendAllText(Path.Combine(Path.GetDirectoryName(typeof(GFILog).Assembly.Location), "Computers.log"),
                    string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2}{3}", DateTime.Now, level, text, Environment.NewLine));
        }

        public static void LogInfo(string format, params object[] args)
        {
            Write("INFO", format, args);
        }

        public static void LogWarning(string format, params object[] args)
        {
            Write("WARN", format, args);
        }

        public static void LogError(string format, params object[] args)
        {
            Write("ERROR", format, args);
        }
    }
}
