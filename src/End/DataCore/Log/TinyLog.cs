/*
 * Adds a "[name]" prefix to each message and forwards it to a private FileLog built from the same
 * appSettings as LogManager. The console echo, level filtering and file writing are all done by
 * that inner FileLog, whose settings are fixed in the constructor. Each call also hands it this
 * object's Cfg, so file naming follows LogCfg.FileName.
 */
using System;

namespace End.DataCore.Log
{
    /// <summary>
    /// 文件方式实现的日志类
    /// </summary>
    class TinyLog : ILog
    {
        private string _logName;
        /// <summary>
        /// 日志名称
        /// </summary>
        public string LogName
        {
            get { return _logName; }
            set { _logName = value; }
        }
        private bool _showConsole = true;
        /// <summary>
        /// 是否在控制台输出
        /// </summary>
        public bool ShowConsole
        {
            get { return _showConsole; }
            set { _showConsole = value; }
        }

        
        private ILog log=null;
        /// <summary>
        /// Not read when writing; the inner FileLog's level, set from the LogLevel setting, decides
        /// what reaches the file.
        /// </summary>
        private int _logLevel = 1;
        /// <summary>
        /// 日志级别，根据日志类型，0=ERROR,1=WARN,2=INFO,3=DEBUG
        /// </summary>
        public int LogLevel
        {
            get { return _logLevel; }
            set { _logLevel = value; }
        }
        private LogCfg _cfg;
        /// <summary>
        /// 日志配置
        /// </summary>
        public LogCfg Cfg {
            get {
                if (_cfg == null)
                {
                    _cfg = new LogCfg();
                }
                return _cfg;
            }
            set {
                _cfg = value;
            }
        }
        /// <summary>
        /// 构造器
        /// </summary>
        public TinyLog()
        {
            // The same log folder as LogManager's logger.
            log = new FileLog(LogManager.GetLogPath());
            string logshowConsole = Util.GetAppSettingValueByKeyNullDefault("LogShowConsole", "0");
            string logLevel = Util.GetAppSettingValueByKeyNullDefault("LogLevel", "3");
            log.ShowConsole = "0".Equals(logshowConsole) ? false : true;
            int _logLevel=3;
            if (int.TryParse(logLevel, out _logLevel))
            {
                log.LogLevel = _logLevel;
            }
        }

        public void AddLog(string message, LogType logType)
        {
            // Reading Cfg creates one if none is set, so the inner logger uses LogCfg.FileName
            // instead of its own daily name; logDate is refreshed so that name follows the day.
            Cfg.logDate = DateTime.Now;
            log.Cfg = Cfg;
            // With no LogName set, the prefix is "[]".
            log.AddLog("[" + _logName + "]" + message, logType);
        }
        
        

        public void AddLog(string message)
        {
            AddLog(message, LogType.Info);
        }


        public void Info(string message)
        {
            AddLog(message,LogType.Info);
        }

        public void Error(string message)
        {
            AddLog(message, LogType.Error);
        }

        public void Warning(string message)
        {
            AddLog(message, LogType.Warning);
        }

        public void Debug(string message)
        {
            AddLog(message, LogType.Debug);
        }
    }
}
