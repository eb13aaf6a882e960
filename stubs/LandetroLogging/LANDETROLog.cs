// Stand-in for the maker's second logging library (LandetroLogging): the same log as GFILog.
namespace LandetroLogging
{
    public static class LANDETROLog
    {
        public static void LogInfo(string format, params object[] args)
        {
            GfiLogging.GFILog.LogInfo(format, args);
        }

        public static void LogWarning(string format, params object[] args)
        {
            GfiLogging.GFILog.LogWarning(format, args);
        }

        public static void LogError(string format, params object[] args)
        {
            GfiLogging.GFILog.LogError(format, args);
        }
    }
}
