/*
 * Declares a named logger with a console switch, a LogCfg and an integer level; messages go in
 * with an explicit LogType or through per-severity shortcuts.
 */
using System;

namespace End.DataCore.Log
{
    /// <summary>
    /// 日志接口
    /// </summary>
    public interface ILog
    {
        String LogName
        {
            get;
            set;
        }
        Boolean ShowConsole
        {
            get;
            set;
        }
        LogCfg Cfg
        {
            get;
            set;
        }
        int LogLevel
        {
            get;
            set;
        }
        void AddLog(String message, LogType logType);
        void AddLog(String message);
        void Info(String message);
        void Error(String message);
        void Warning(string message);
        void Debug(String message);
    }
    /// <summary>
    /// Values run from Error as 1 to Debug as 4, most severe first.
    /// </summary>
    public enum LogType{ Error=1,Warning=2,Info=3,Debug=4}
}
