/*
 * Abstract logger that sends every convenience call (one-argument AddLog, Info, Error, Warning) to
 * the single abstract AddLog(message, logType), so the subclass decides where and whether to
 * write. It also holds the name, console switch and level that subclasses such as LazyLog read
 * when writing.
 */
namespace End.DataCore.Log
{
   public abstract  class BaseLog
    {
        private string _logName;
        /// <summary>
        /// 日志名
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
        /// Defaults to 1 here; FileLog starts at 3, and LogManager overwrites either from the
        /// LogLevel setting.
        /// </summary>
        private int _logLevel = 1;
        /// <summary>
        /// 日志级别
        /// </summary>
        public int LogLevel
        {
            get { return _logLevel; }
            set { _logLevel = value; }
        }


        /// <summary>
        /// 增加一行日志，日志类型为Info
        /// </summary>
        /// <param name="message"></param>
        public virtual void AddLog(string message)
        {
            // The one-argument form logs as Info.
            this.AddLog(message, LogType.Info);
        }
        /// <summary>
        /// 增加一行INFO级别日志
        /// </summary>
        /// <param name="message"></param>
        public virtual void Info(string message)
        {
            this.AddLog(message,LogType.Info);
        }
        /// <summary>
        /// 增加一行Error级别日志
        /// </summary>
        /// <param name="message"></param>
        public void Error(string message)
        {
            // Error and Warning are not virtual, so subclasses can change their behaviour only
            // through the abstract AddLog.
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
        /// 必须实现写日志方法，是可扩展的方法，外部可以根据自己想把日志记录到什么地方实现不同的这个方法。
        /// </summary>
        /// <param name="message"></param>
        /// <param name="logType"></param>
        public abstract void AddLog(string message, LogType logType);
        
    }
}
