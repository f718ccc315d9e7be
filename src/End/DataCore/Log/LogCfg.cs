/*
 * Supplies the log file name: the name assigned to FileName, or else one built from logDate as
 * log_yyyyMMdd.log. LazyLog and TinyLog refresh logDate before writing; FileLog leaves it at the
 * date the LogCfg was created.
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
                if (!string.IsNullOrEmpty(fileName))
                {
                    return fileName;
                }
                return string.Format("log_{0}.log", logDate.ToString("yyyyMMdd"));

            }
            set
            {
                fileName = value;
            }
        }
    }
}
