/*
 * Builds and caches the process-wide logger from appSettings on first use, choosing either the
 * queued LazyLog or the synchronous FileLog. It also hands out uncached TinyLog instances that
 * prefix messages with a name.
 */
using System;

namespace End.DataCore.Log
{
    /// <summary>
    /// 日志管理器
    /// </summary>
    public class LogManager
    {
       
        
        private static object locker=new Object();
        private static ILog log;
        public static int MyLogLevel=3;

        /// <summary>
        /// 日志目录：A LogPath that is not an existing directory is treated as relative and
        /// prefixed with the current directory from Util, unless it names a drive or share
        /// (C:\logs); one that starts with / stays under the program folder.
        /// </summary>
        internal static string GetLogPath()
        {
            string path = Util.GetAppSettingValueByKey("LogPath");
            if (!System.IO.Directory.Exists(path) && !(System.IO.Path.IsPathRooted(path) && System.IO.Path.GetPathRoot(path).Length > 1))
            {
                path = Util.GetCurrentDirectory() + path;
            }
            return path;
        }

        /// <summary>
        /// 获取日志
        /// </summary>
        /// <returns></returns>
        public static ILog GetLogger()
        {
            // Fast path without the lock; the second null check inside the lock stops two first
            // callers from both creating a logger.
            if (log != null)
            {
                return log;
            }
            lock (locker)
            {
                    if (log == null) {
                        ILog newLog;
                        string path = GetLogPath();
                        if ("1".Equals(Util.GetAppSettingValueByKeyNullDefault("LazyLog", "0")))
                        {
                            // Only the exact value "1" selects the lazy logger. The interval
                            // setting must be an integer string, or Convert.ToInt32 throws.
                            newLog =new LazyLog(path);
                            ((LazyLog)newLog).LazyInterval = Convert.ToInt32(Util.GetAppSettingValueByKeyNullDefault("LazyLogInterval", "5"));

                        }
                        else
                        {
                            newLog = new FileLog(path);
                        }
                        string logshowConsole = Util.GetAppSettingValueByKeyNullDefault("LogShowConsole", "0");
                        string logLevel = Util.GetAppSettingValueByKeyNullDefault("LogLevel", "3");
                        // Any value other than "0" turns the console echo on.
                        newLog.ShowConsole = "0".Equals(logshowConsole) ? false : true;
                        int _logLevel = 3;
                        // A non-numeric LogLevel leaves both the logger's own default and
                        // MyLogLevel unchanged.
                        if (int.TryParse(logLevel, out _logLevel))
                        {
                            MyLogLevel = _logLevel;
                            newLog.LogLevel = _logLevel;
                        }
                        // Published only once configured, so a caller on the fast path never gets a
                        // logger whose interval, console echo or level is not yet set.
                        log = newLog;
                    }
            }
            return log;
        }

        public static ILog GetTinyLogger() {
            // Returns a fresh TinyLog on every call, each with its own FileLog; nothing is cached.
            return new TinyLog();
        }
        public static ILog GetTinyLogger(string name)
        {
            TinyLog log = new TinyLog();
            log.LogName = name;
            return log;
        }
    }
}
