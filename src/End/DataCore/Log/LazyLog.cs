/*
 * Queues log lines in memory and writes them in batches from one background thread. AddLog only
 * timestamps and enqueues. Every LazyInterval seconds the thread takes a snapshot of the shared
 * queue under the lock, empties the queue, and appends the snapshot to the day's file, applying
 * the console echo and level filter at write time. Queue, lock and thread are static, so all
 * LazyLog instances feed one queue drained by a single writer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.IO;

namespace End.DataCore.Log
{
    /// <summary>
    /// 延时写日志实现
    /// </summary>
    class LazyLog : BaseLog,ILog
    {
        /// <summary>
        /// Shared across all instances; every add and snapshot takes locker first.
        /// </summary>
        private static List<LogItem> LogQueue = new List<LogItem>();
        private static object locker = new object();
        /// <summary>
        /// Set once by the first instance's constructor. ThreadWork runs on that first instance, so
        /// its path, Cfg, level, console switch and interval govern every queued item, including
        /// items queued through later instances.
        /// </summary>
        private static Thread _logMonitor = null;
        
        private LogCfg _cfg = null;
        
        
        /// <summary>
        /// 加入日志到队列中
        /// </summary>
        /// <param name="logitem"></param>
        void AddQueue(LogItem logitem)
        {
            lock (locker)
            {
                LogQueue.Add(logitem);
            }
        }
        /// <summary>
        /// 输出日志
        /// </summary>
        void WriteLog()
        {
            if (LogQueue.Count == 0)
            {
                return;
            }
            List<LogItem> cloneLogQueue= new List<LogItem>();
            // The snapshot is taken and the queue cleared inside one lock. Items added during the
            // file write wait for the next cycle, and callers are never held up by the I/O.
            lock (locker)
            {
                foreach(LogItem item in LogQueue){
                    cloneLogQueue.Add(item);
                }
                LogQueue.Clear();
            }

            StreamWriter write = null;
            try
            {
                //刷新当前配置
                Cfg.logDate = DateTime.Now;

                // logDate is refreshed just before this, so the default LogCfg.FileName produces
                // the current day's name and batches after midnight go to the new day's file.
                write = new StreamWriter(_logPath+"/" + Cfg.FileName, true, Encoding.UTF8);

                foreach (LogItem item in cloneLogQueue)
                {
                    try
                    {
                        string temp = "[{0}] [{1}]:{2}";
                        // Uses the time recorded at AddLog, not the time of writing, so lines keep
                        // their original timestamps even after a delay of up to LazyInterval
                        // seconds.
                        temp = string.Format(temp, item.LogTime.ToString("yyyy-MM-dd HH:mm:ss.fff"), item.ItemLogType,
                            item.Message);
                        if (ShowConsole)
                        {
                            Console.WriteLine(temp);
                        }
                        if ((int) (item.ItemLogType) <= LogLevel)
                        {
                            write.WriteLine(temp);
                        }
                    }
                    catch
                    {
                        // An item whose formatting or write throws is put back on the queue and
                        // retried next cycle.
                        AddQueue(item);
                    }
                }
                write.Flush();
            }
            catch (Exception e)
            {
                System.Console.WriteLine("lazy log error:" + e.Message + e.StackTrace);
                if (write == null)
                {
                    // The day's file could not be opened: the batch goes back to the head of the
                    // queue and is retried next cycle.
                    lock (locker)
                    {
                        LogQueue.InsertRange(0, cloneLogQueue);
                    }
                }
            }
            finally
            {
                if (write != null)
                {
                    write.Close();
                }
            }
            
        }
        /// <summary>
        /// 写文件
        /// </summary>
        /// <param name="log"></param>
        void WriteToFile(string log)
        {
            StreamWriter write = new StreamWriter(_logPath+@"/log_" + DateTime.Now.ToString("yyyyMMdd") + ".log", true, Encoding.UTF8);
            write.WriteLine(log);
            write.Flush();
            write.Close();
        }

        string _logPath = string.Empty;
       /// <summary>
       /// 日志路径
       /// </summary>
        public string LogPath
        {
            get { return _logPath; }
            set { _logPath = value; }
        }
        private int _lazyInterval = 5;

        /// <summary>
        /// 间隔时间（秒）
        /// </summary>
        public int LazyInterval
        {
            get { return _lazyInterval; }
            set { _lazyInterval = value; }
        }
        
        public LazyLog() {
            if (_logMonitor == null)
            {
                _logMonitor = new Thread(ThreadWork);
                _logMonitor.Name = "LogWriter";
                // Background, so the thread does not keep the process alive.
                _logMonitor.IsBackground = true;
                _logMonitor.Priority = ThreadPriority.Lowest;
                _logMonitor.Start();
            }
        }

        /// <summary>
        /// 线程处理方法
        /// </summary>
        private void ThreadWork()
        {
            while (true)
            {
                WriteLog();
                // The interval is read on each pass, so a change to LazyInterval takes effect
                // after the current sleep; for example, 5 gives a 5000 ms pause.
                Thread.Sleep(LazyInterval * 1000);
            }
        }
        public override void AddLog(string message, LogType logType)
        {
            LogItem item = new LogItem();
            item.Message = message;
            item.LogTime = DateTime.Now;
            // No level check or console echo here; both happen later in WriteLog.
            item.ItemLogType = logType;
            AddQueue(item);
        }
        public void Debug(string message)
        {
            AddLog(message, LogType.Debug);
        }

        public LogCfg Cfg {
            get {
                // Created on first access, so the writer always has a configuration even when none
                // was assigned.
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
        /// this() runs first, so the writer thread may already be running before the path is set.
        /// </summary>
        public LazyLog(string logPath)
            : this()
        {
            _logPath = logPath;
            if (!string.IsNullOrEmpty(_logPath) && !System.IO.Directory.Exists(logPath))
            {
                System.IO.Directory.CreateDirectory(logPath);
            }
        }
    }
}
