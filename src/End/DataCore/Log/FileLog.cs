/*
 * Writes each log line synchronously to a daily file under the directory given at construction,
 * optionally echoing it to the console. Every call formats "[timestamp] [type]:message". When the
 * type passes the level filter, the line is appended to the file, which is reopened for each line
 * and retried on failure.
 */
using System;
using System.Text;

namespace End.DataCore.Log
{
    /// <summary>
    /// 文件方式实现的日志类
    /// </summary>
    class FileLog : ILog
    {
      
        
       
        string _logPath = string.Empty;



        string _logName = string.Empty;
        /// <summary>
        /// FileLog没有意义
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
        /// <summary>
        /// Default 3; messages whose numeric LogType exceeds this are shown on the console but not
        /// written to file.
        /// </summary>
        private int _logLevel = 3;
/// <summary>
/// 日志级别
/// </summary>
        public int LogLevel
        {
            get { return _logLevel; }
            set { _logLevel = value; }
        }
        private LogCfg _cfg = null;
        /// <summary>
        /// 日志文件配置
        /// </summary>
        public LogCfg Cfg
        {
            get { return _cfg; }
            set { _cfg = value; }
        }



        public FileLog(string logPath)
        {
            _logPath = logPath;
            // Creates the directory up front so the first write does not fail for a missing
            // folder; an empty path is left as is.
            if (!string.IsNullOrEmpty(_logPath) && !System.IO.Directory.Exists(logPath))
            {
                System.IO.Directory.CreateDirectory(logPath);
            }
        }

        /// <summary>
        /// 实现接口写日志
        /// </summary>
        /// <param name="message"></param>
        /// <param name="logType"></param>
        public void AddLog(string message, LogType logType)
        {
            string temp = "[{0}] [{1}]:{2}";
            temp = string.Format(temp, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), logType, message);
            // The console echo happens before, and regardless of, the level check.
            if (ShowConsole)
            {
                Console.WriteLine(temp);
            }
            if((int)logType <= LogLevel)
            {
                int times = 5;
                // Up to five attempts, sleeping one second after each failure. times goes from 5
                // to 4 on the first test, and so on; after the fifth failed attempt, 0 > 0 ends
                // the loop. A lasting failure therefore blocks the caller for about five seconds,
                // and the line is not written.
                while (times-- > 0 && !WriteToFile(temp))
                {
                    System.Threading.Thread.Sleep(1000);
                }
            }
        }

        /// <summary>
        /// 写一行INFO级别日志
        /// </summary>
        /// <param name="message"></param>
        public void Info(string message)
        {
            this.AddLog(message, LogType.Info);
        }
        /// <summary>
        /// 增加一行Error级别日志
        /// </summary>
        /// <param name="message"></param>
        public void Error(string message)
        {
            this.AddLog(message, LogType.Error);
        }
        /// <summary>
        /// 增加一行Warning级别日志
        /// </summary>
        /// <param name="message"></param>
        public void Warning(string message)
        {
            this.AddLog(message, LogType.Warning);
        }
        /// <summary>
        /// 增加一行Debug级别日志
        /// </summary>
        /// <param name="message"></param>
        public void Debug(string message) {
            this.AddLog(message, LogType.Debug);
        }

        private bool WriteToFile(string log)
        {
            try
            {
                // With no Cfg the name is log_yyyyMMdd.log for the current day; with a Cfg, its
                // FileName decides.
                string fileName = Cfg == null ? string.Format("log_{0}.log", DateTime.Now.ToString("yyyyMMdd")) : Cfg.FileName;

                // Opened in append mode with UTF-8 each time, so several FileLog instances sharing
                // a path append to the same file.
                using (System.IO.StreamWriter write = new System.IO.StreamWriter(_logPath + "/" + fileName, true, Encoding.UTF8))
                {
                    write.WriteLine(log);
                    write.Flush();
                }
                return true;
            }
            catch (Exception ee)
            {
                // Errors are only printed; the false return drives the retry loop in AddLog.
                Console.WriteLine(ee.Message);
            }
            return false;
        }

        public void AddLog(string message)
        {
            AddLog(message, LogType.Info);
        }
        
    }
}
