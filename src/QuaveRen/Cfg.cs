/*
 * Keeps key/value settings as child elements under a single setting root in two small XML files in
 * the program directory: one per role, named after Sys.RoleID, and one shared file, cfg.end. The
 * static constructor fixes both paths and creates empty files. Every Get and Set call re-runs Init
 * first, so a deleted file is recreated before it is loaded. A per-role read or write that throws
 * ends in OnError, which replaces the per-role file with the backup BackCfg made, if that backup
 * looks like XML. The daily helpers store a timestamp, an underscore and a number, written through
 * SetCfg and read back through GetCfg.
 */
namespace QuaveRen
{
    using System;
    using System.Text;
    using System.Xml;
    using System.IO;
    using End.DataCore;
    using End.DataCore.Log;

    public class Cfg
    {
        /// <summary>
        /// Init and OnError rebuild this path from Sys.RoleID, so it follows the current role
        /// between calls.
        /// </summary>
        public static string fileName;
        public static string comFileName;
        /// <summary>
        /// Serializes loads and saves of the per-role file; the shared file is accessed without
        /// this lock.
        /// </summary>
        private static object locker;

        /// <summary>
        /// Copies the current per-role file to RoleID_bak.cfg, the file OnError restores from. Any
        /// old backup is deleted first because File.Copy without the overwrite flag throws when the
        /// target exists. A blank or whitespace-only role id skips the backup.
        /// </summary>
        public static void BackCfg()
        {
            if (Sys.RoleID.Trim().Length <= 0)
            {
                return;
            }
            string path = Util.GetCurrentDirectory() + "\\" + Sys.RoleID + "_bak.cfg";
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            File.Copy(fileName, path);
        }

        /// <summary>
        /// Rebuilds fileName from the current role id, then writes a minimal document with an empty
        /// setting root for each file that does not exist yet, so later Load and
        /// SelectSingleNode("/setting") calls always find a root.
        /// </summary>
        private static void Init()
        {
            fileName = Util.GetCurrentDirectory() + "\\" + Sys.RoleID + ".cfg";
            if (!File.Exists(fileName))
            {
                StringBuilder builder = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
                builder.Append("<setting></setting>");
                // This branch runs only when the file is absent, so OpenOrCreate always starts
                // from an empty file.
                using (FileStream stream = new FileStream(fileName, FileMode.OpenOrCreate))
                {
                    StreamWriter writer = new StreamWriter(stream);
                    writer.Write(builder.ToString());
                    writer.Flush();
                    writer.Close();
                    stream.Close();
                }
            }
            if (!File.Exists(comFileName))
            {
                StringBuilder builder = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
                builder.Append("<setting></setting>");
                using (FileStream stream = new FileStream(comFileName, FileMode.OpenOrCreate))
                {
                    StreamWriter writer = new StreamWriter(stream);
                    writer.Write(builder.ToString());
                    writer.Flush();
                    writer.Close();
                    stream.Close();
                }
            }
        }

        /// <summary>
        /// Runs once, before the first use of the class. It is the only place comFileName is set,
        /// so the shared file path stays fixed for the process. The lock object must exist before
        /// Init or any Get/Set runs.
        /// </summary>
        static Cfg()
        {
            fileName = Util.GetCurrentDirectory() + "\\" + Sys.RoleID + ".cfg";
            comFileName = Util.GetCurrentDirectory() + "\\cfg.end";
            locker = new object();
            Init();
        }

        /// <summary>
        /// Recovery after a failed load or save: deletes the current per-role file, then inspects
        /// the backup's first line. A null first line (empty file) or one not starting with "&lt;"
        /// counts as damaged, and the backup is deleted. Otherwise the backup is copied into place.
        /// With no backup at all, the per-role file simply stays deleted, and the next Init
        /// recreates it empty, losing every per-role key.
        /// </summary>
        public static void OnError()
        {
            fileName = Util.GetCurrentDirectory() + "\\" + Sys.RoleID + ".cfg";
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            string path = Util.GetCurrentDirectory() + "\\" + Sys.RoleID + "_bak.cfg";
            if (File.Exists(path))
            {
                string firstLine = "";
                // If the read throws, firstLine stays "", which fails the "<" test below, so an
                // unreadable backup is deleted rather than restored.
                try
                {
                    using (StreamReader reader = new StreamReader(path))
                    {
                        firstLine = reader.ReadLine();
                    }
                }
                catch (Exception exception)
                {
                    Console.WriteLine(exception.Message);
                }
                if (firstLine == null || !firstLine.StartsWith("<"))
                {
                    File.Delete(path);
                    LogManager.GetLogger().Info("备份配置文件损坏,已删除！");
                }
                else
                {
                    File.Copy(path, fileName);
                    LogManager.GetLogger().Info("还原配置文件成功！");
                }
            }
        }

        /// <summary>
        /// Loads the whole file, appends an element named key or overwrites the text of the
        /// existing one, then saves. Because key serves both as an XPath step and as an element
        /// name, it must be a valid XML name; a key such as "a b" throws, and the catch then runs
        /// OnError, restoring the file to the last backup.
        /// </summary>
        public static void SetCfg(string key, string value)
        {
            Init();
            try
            {
                lock (locker)
                {
                    XmlDocument document = new XmlDocument();
                    // With no resolver, Load does not fetch external resources such as DTDs
                    // referenced by the file.
                    document.XmlResolver = null;
                    document.Load(fileName);
                    XmlNode node = document.SelectSingleNode("/setting");
                    XmlNode keyNode = document.SelectSingleNode("/setting/" + key);
                    if (keyNode == null)
                    {
                        XmlElement element = document.CreateElement(key);
                        element.InnerText = value;
                        node.AppendChild(element);
                    }
                    else
                    {
                        keyNode.InnerText = value;
                    }
                    document.Save(fileName);
                }
            }
            catch (Exception exception)
            {
                OnError();
                LogManager.GetLogger().Error("配置读取失败！" + exception.Message);
            }
        }

        /// <summary>
        /// Same add-or-replace as SetCfg, but on the shared file and without taking the lock. A
        /// shared file that fails to parse is deleted, so the next Init recreates it empty; the
        /// per-role file is left alone.
        /// </summary>
        public static void SetComCfg(string key, string value)
        {
            Init();
            try
            {
                XmlDocument document = new XmlDocument();
                document.XmlResolver = null;
                document.Load(comFileName);
                XmlNode node = document.SelectSingleNode("/setting");
                XmlNode keyNode = document.SelectSingleNode("/setting/" + key);
                if (keyNode == null)
                {
                    XmlElement element = document.CreateElement(key);
                    element.InnerText = value;
                    node.AppendChild(element);
                }
                else
                {
                    keyNode.InnerText = value;
                }
                document.Save(comFileName);
            }
            catch (Exception exception)
            {
                LogManager.GetLogger().Error("配置读取失败！" + exception.Message);
                if (exception is XmlException)
                {
                    File.Delete(comFileName);
                }
            }
        }

        /// <summary>
        /// Returns the inner text of /setting/key, or "" when the element is missing. "" is also
        /// returned after any failure, once OnError has run, so callers cannot tell a missing key
        /// from an empty value or an error.
        /// </summary>
        public static string GetCfg(string key)
        {
            Init();
            try
            {
                lock (locker)
                {
                    XmlDocument document = new XmlDocument();
                    document.XmlResolver = null;
                    document.Load(fileName);
                    XmlNode node = document.SelectSingleNode("/setting/" + key);
                    if (node != null)
                    {
                        return node.InnerText;
                    }
                    return "";
                }
            }
            catch (Exception exception)
            {
                LogManager.GetLogger().Error("配置读取失败！" + exception.Message);
                OnError();
                return "";
            }
        }

        /// <summary>
        /// Same lookup as GetCfg, against the shared file and without the lock. On failure it
        /// returns "" and, like SetComCfg, deletes a shared file that fails to parse instead of
        /// running OnError.
        /// </summary>
        public static string GetComCfg(string key)
        {
            Init();
            try
            {
                XmlDocument document = new XmlDocument();
                document.XmlResolver = null;
                document.Load(comFileName);
                XmlNode node = document.SelectSingleNode("/setting/" + key);
                if (node != null)
                {
                    return node.InnerText;
                }
                return "";
            }
            catch (Exception exception)
            {
                LogManager.GetLogger().Error("配置读取失败！" + exception.Message);
                if (exception is XmlException)
                {
                    File.Delete(comFileName);
                }
                return "";
            }
        }

        /// <summary>
        /// Returns true when no run is recorded for today. An empty value gives true. A stored
        /// "&lt;timestamp&gt;_1" whose date is today gives false, and the same value from an
        /// earlier day gives true. A non-empty value without an underscore makes the [1] index
        /// throw, and a first part that is not a date makes Convert.ToDateTime throw; neither is
        /// caught here.
        /// </summary>
        public static bool CheckTodayExec(string key)
        {
            string value = GetCfg(key);
            DateTime now = DateTime.Now;
            DateTime time = now.AddDays(-1.0);
            int count = 0;
            if (!string.IsNullOrEmpty(value))
            {
                time = Convert.ToDateTime(value.Split(new char[] { '_' })[0]);
                count = Convert.ToInt32(value.Split(new char[] { '_' })[1]);
                // Only the Date parts are compared, so the time of day in the stored timestamp
                // never matters.
                if (time.Date != DateTime.Now.Date)
                {
                    count = 0;
                }
            }
            return (count == 0);
        }

        /// <summary>
        /// Records a run as the current time plus "_1", in the format CheckTodayExec and
        /// GetTodayCount parse.
        /// </summary>
        public static void SetTodayExec(string key)
        {
            SetCfg(key, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "_1");
        }

        /// <summary>
        /// Returns the stored count if its timestamp falls on today, else 0. For example, a value
        /// ending "_3" written earlier today gives 3, and the same value from yesterday gives 0. It
        /// throws on malformed values, as CheckTodayExec does.
        /// </summary>
        public static int GetTodayCount(string key)
        {
            string value = GetCfg(key);
            DateTime now = DateTime.Now;
            DateTime time = now.AddDays(-1.0);
            int count = 0;
            if (!string.IsNullOrEmpty(value))
            {
                time = Convert.ToDateTime(value.Split(new char[] { '_' })[0]);
                count = Convert.ToInt32(value.Split(new char[] { '_' })[1]);
                if (time.Date != DateTime.Now.Date)
                {
                    count = 0;
                }
            }
            return count;
        }

        /// <summary>
        /// Overwrites the stored count with the given number and stamps it with the current time.
        /// </summary>
        public static void SetTodayCount(string key, int count)
        {
            SetCfg(key, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "_" + count);
        }

        /// <summary>
        /// Increments today's count. A value from an earlier day reads as 0, so the first call of a
        /// new day stores 1. The read and the write take the lock separately, so two concurrent
        /// callers can both store the same count.
        /// </summary>
        public static void SetTodayCount(string key)
        {
            int count = GetTodayCount(key) + 1;
            SetCfg(key, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "_" + count);
        }
    }
}
