/*
 * Supplies the log file name, built from logDate as log_yyyyMMdd.log. Only LazyLog refreshes
 * logDate before writing; FileLog and TinyLog leave it at the date the LogCfg was created.
 */
using System;

namespace End.DataCore.Log
{
    /// <summary>
    /// 日志配置
    /// </summary>
    public class LogCfg
    {
        private string fileName;
        public DateTime logDate = DateTime.Now;
        /// <summary>
        /// 获取文件指定文件名的方法：可以通过重载 FileName 方法来实现Cfg属性逻辑
        /// </summary>
        public virtual string FileName
        {
            get 
            {
                fileName = string.Format("log_{0}.log", logDate.ToString("yyyyMMdd"));

                return fileName;

            }
            set
            {
                fileName = value;
            }
        }
    }
}
