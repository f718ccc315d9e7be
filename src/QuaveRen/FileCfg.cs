/*
 * Instance form of the same XML settings store, bound to one user id given to the constructor. Its
 * per-user file is that id plus .cfg in the program directory, beside the shared cfg.end. GetCfg,
 * GetComCfg and SetComCfg call Init first to recreate missing files. A failed load or save of the
 * per-user file calls OnError, which deletes the per-user file and restores it from id_bak.cfg
 * when that backup's first line starts with "<"; a shared file that fails to parse is deleted.
 * The daily helpers keep values in the same timestamp, underscore and count form as the static
 * store.
 */
namespace QuaveRen
{
    using System;
    using System.Text;
    using System.Xml;
    using System.IO;
    using End.DataCore;
    using End.DataCore.Log;

    public class FileCfg
    {
        /// <summary>
        /// Field initializers run before the constructor body, so Sys.RoleID is read here even
        /// though the constructor then replaces this path with one built from the given id.
        /// </summary>
        public string fileName = (Util.GetCurrentDirectory() + @"\" + Sys.RoleID + ".cfg");
        /// <summary>
        /// Static, so SetCfg and GetCfg calls on all instances serialize on this one object; it is
        /// separate from the lock in Cfg.
        /// </summary>
        private static object locker = new object();
        public string comFileName = (Util.GetCurrentDirectory() + @"\cfg.end");
        /// <summary>
        /// Set once by the constructor; Init and OnError build the file and backup paths from it.
        /// </summary>
        private string userID = "";

        /// <summary>
        /// Stores the id, fixes both paths, and creates any missing file at once, so the first load
        /// finds a setting root.
        /// </summary>
        public FileCfg(string uin)
        {
            this.userID = uin;
            fileName = Util.GetCurrentDirectory() + @"\" + uin + ".cfg";
            comFileName = Util.GetCurrentDirectory() + @"\cfg.end";
            this.Init();
        }

        /// <summary>
        /// Deletes any existing backup before copying, because File.Copy without the overwrite flag
        /// throws when the target exists; a blank user id skips the backup.
        /// </summary>
        public void BackCfg()
        {
            if (this.userID.Trim().Length <= 0)
            {
                return;
            }
            string path = Util.GetCurrentDirectory() + @"\" + this.userID + "_bak.cfg";
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            File.Copy(this.fileName, path);
        }

        /// <summary>
        /// Resets fileName from userID, then writes an empty setting document for each file that
        /// does not exist yet.
        /// </summary>
        private void Init()
        {
            this.fileName = Util.GetCurrentDirectory() + @"\" + this.userID + ".cfg";
            if (!File.Exists(this.fileName))
            {
                StringBuilder builder = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
                builder.Append("<setting></setting>");
                using (FileStream stream = new FileStream(this.fileName, FileMode.OpenOrCreate))
                {
                    StreamWriter writer = new StreamWriter(stream);
                    writer.Write(builder.ToString());
                    writer.Flush();
                    writer.Close();
                    stream.Close();
                }
            }
            if (!File.Exists(this.comFileName))
            {
                StringBuilder builder = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
                builder.Append("<setting></setting>");
                using (FileStream stream = new FileStream(this.comFileName, FileMode.OpenOrCreate))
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
        /// Deletes the per-user file, then restores it from the backup if the backup's first line
        /// starts with "&lt;". A null or non-XML first line deletes the backup instead. With no
        /// backup, the next Init recreates the file empty.
        /// </summary>
        public void OnError()
        {
            if (File.Exists(this.fileName))
            {
                File.Delete(this.fileName);
            }
            string path = Util.GetCurrentDirectory() + @"\" + this.userID + "_bak.cfg";
            if (File.Exists(path))
            {
                string firstLine = "";
                // A failed read leaves firstLine as "", which fails the "<" test, so an unreadable
                // backup is deleted.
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
                    File.Copy(path, this.fileName);
                    LogManager.GetLogger().Info("还原配置文件成功！");
                }
            }
        }

        /// <summary>
        /// Adds an element named key or replaces its text, then saves the whole file under the
        /// shared lock. key is both an XPath step and an element name, so an invalid XML name
        /// throws, and the catch then restores from backup.
        /// </summary>
        public void SetCfg(string key, string value)
        {
            try
            {
                lock (locker)
                {
                    XmlDocument document = new XmlDocument();
                    // With no resolver, Load does not fetch external resources referenced by the
                    // file.
                    document.XmlResolver = null;
                    document.Load(this.fileName);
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
                    document.Save(this.fileName);
                }
            }
            catch (Exception exception)
            {
                this.OnError();
                LogManager.GetLogger().Error("配置读取失败！" + exception.Message);
            }
        }

        /// <summary>
        /// Same add-or-replace on the shared file, without the lock. A shared file that fails to
        /// parse is deleted, so the next Init recreates it empty; the per-user file is left alone.
        /// </summary>
        public void SetComCfg(string key, string value)
        {
            this.Init();
            try
            {
                XmlDocument document = new XmlDocument();
                document.XmlResolver = null;
                document.Load(this.comFileName);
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
                document.Save(this.comFileName);
            }
            catch (Exception exception)
            {
                LogManager.GetLogger().Error("配置读取失败！" + exception.Message);
                if (exception is XmlException)
                {
                    File.Delete(this.comFileName);
                }
            }
        }

        /// <summary>
        /// Returns the element's text, or "" when it is missing or when loading fails (after
        /// OnError has run).
        /// </summary>
        public string GetCfg(string key)
        {
            this.Init();
            try
            {
                lock (locker)
                {
                    XmlDocument document = new XmlDocument();
                    document.XmlResolver = null;
                    document.Load(this.fileName);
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
                this.OnError();
                return "";
            }
        }

        /// <summary>
        /// Same lookup on the shared file, without the lock; a shared file that fails to parse is
        /// deleted, as in SetComCfg.
        /// </summary>
        public string GetComCfg(string key)
        {
            this.Init();
            try
            {
                XmlDocument document = new XmlDocument();
                document.XmlResolver = null;
                document.Load(this.comFileName);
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
                    File.Delete(this.comFileName);
                }
                return "";
            }
        }

        /// <summary>
        /// True unless the stored value's date part is today and its count is non-zero; an empty
        /// value gives true. A value missing the underscore, or with a non-date first part, throws.
        /// </summary>
        public bool CheckTodayExec(string key)
        {
            string value = this.GetCfg(key);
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
            return (count == 0);
        }

        /// <summary>
        /// Stores the current time with "_1", the form CheckTodayExec parses.
        /// </summary>
        public void SetTodayExec(string key)
        {
            this.SetCfg(key, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "_1");
        }

        /// <summary>
        /// Returns the count part when the timestamp's date is today, otherwise 0; for example,
        /// "…_2" from today gives 2.
        /// </summary>
        public int GetTodayCount(string key)
        {
            string value = this.GetCfg(key);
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
        /// Overwrites the count and stamps it with the current time.
        /// </summary>
        public void SetTodayCount(string key, int count)
        {
            this.SetCfg(key, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "_" + count);
        }

        /// <summary>
        /// Reads today's count, 0 on a new day, and stores one more, so the first call of a day
        /// stores 1.
        /// </summary>
        public void SetTodayCount(string key)
        {
            int count = this.GetTodayCount(key) + 1;
            this.SetCfg(key, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "_" + count);
        }
    }
}
