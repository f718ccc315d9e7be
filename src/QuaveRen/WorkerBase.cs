/*
 * 定时任务基类：cron 为 "p 30s" 形式(每 30 秒，单位 s/m/h)，StartWork 后在自己的线程上
 * 按周期调用 Run，直到 StopWork。
 */
using System;
using System.Threading;
using End.DataCore.Log;

namespace QuaveRen
{
    public abstract class WorkerBase : IWorker
    {
        public String TaskName { get; set; }
        /// <summary>
        /// 0 未开始，1 运行中，2 已停止
        /// </summary>
        public int WorkerStatus { get; set; }
        public string cron;
        private Thread thread;

        protected abstract void Run();

        /// <summary>
        /// cron 的周期(毫秒)
        /// </summary>
        public int GetPeriod()
        {
            string p = cron.Trim().Substring(1).Trim();
            int n = Convert.ToInt32(p.Substring(0, p.Length - 1));
            switch (p[p.Length - 1])
            {
                case 'h': return n * 3600000;
                case 'm': return n * 60000;
                default: return n * 1000;
            }
        }

        public void StartWork()
        {
            if (WorkerStatus == 1) return;
            WorkerStatus = 1;
            thread = new Thread(Loop) { IsBackground = true, Name = TaskName };
            thread.Start();
        }

        public void StopWork()
        {
            WorkerStatus = 2;
        }

        private void Loop()
        {
            while (WorkerStatus == 1)
            {
                try
                {
                    Run();
                }
                catch (Exception e)
                {
                    LogManager.GetLogger().Error(TaskName + " 出错：" + e);
                }
                for (int t = GetPeriod(); t > 0 && WorkerStatus == 1; t -= 100)
                {
                    Thread.Sleep(100);
                }
            }
        }
    }
}
