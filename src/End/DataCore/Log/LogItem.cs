/*
 * One queued log entry: the message, its LogType and the time it was recorded; LazyLog writes it
 * later using that stored time.
 */
using System;

namespace End.DataCore.Log
{
    /// <summary>
    /// 日志项
    /// </summary>
    public class LogItem
    {
        /// <summary>
        /// 记录日志时间
        /// </summary>
        private DateTime _logTime = DateTime.Now;
        /// <summary>
        /// Defaults to construction time; LazyLog.AddLog also sets it explicitly.
        /// </summary>
        public DateTime LogTime {
            get { return _logTime;  }
            set 
            { 
                _logTime = value;
            }
        }

        /// <summary>
        /// 日志类型
        /// </summary>
        private LogType _itemLogType;
        /// <summary>
        /// No default is set, so an unassigned type is default(LogType).
        /// </summary>
        public LogType ItemLogType
        {
            get 
            { 
                return _itemLogType;
            }
            set 
            { 
                _itemLogType = value;
            }
        }
        private string _message;
        /// <summary>
        /// 日志消息
        /// </summary>
        public string Message
        {
            get { return _message;  }
            set
            {
                _message = value;
            }
        }
    }
}
