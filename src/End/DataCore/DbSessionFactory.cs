/*
 * Hands out one IDbAction session per connection-string name. The session is scoped to the current
 * web request under ASP.NET and to the current thread otherwise, and transactions run across every
 * session in that scope. GetDbSession looks the name up in the scope's dictionary and calls
 * CreateDbSession on a miss. CreateDbSession wires a base action with the configured provider, a
 * model action and a SQL-map action that reads mapping files from the application folder. Every
 * base action it creates has ECommit and ERollBack bound to static handlers, so a commit or
 * rollback raised by one session is applied to all sessions in the same scope; BeginTx, CommitTx
 * and RollbackTx do the same on demand.
 */
using System;
using System.Collections.Generic;
using End.DataCore.Implements;
using End.DataCore.Interfaces;
using End.DataCore.Log;
using System.Web;

namespace End.DataCore
{
    /// <summary>
    /// 数据库会话工厂类
    /// </summary>
    public class DbSessionFactory
    {
        /// <summary>
        /// 线程安全，同一个线程之内连接和某个数据库创建会话的数据库会话对象只有一个
        /// </summary>
        [ThreadStatic]
        static Dictionary<string, IDbAction> dbActions;

        /// <summary>
        /// Key under which the per-request session dictionary is stored in HttpContext.Items, which
        /// lasts for one request only.
        /// </summary>
        private static readonly string Session_key = "end.isystem.session_key.........by >end";

        /// <summary>
        /// 检查会话是否建立
        /// </summary>
        /// <returns></returns>
        public static bool CheckAction()
        {
            // In a web request only the request's dictionary is checked; the thread-static one is
            // ignored there.
            if (Util.IsWeb())
            {
                return HttpContext.Current.Items[Session_key] != null;
            }
            return dbActions != null;
        }

        /// <summary>
        /// 获取当前DB
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, IDbAction> GetCurrentDb()
        {
            // Falls back to the thread-static dictionary when the request has none yet. That
            // dictionary is null on a thread that never opened a session, so callers must handle
            // null.
            if (Util.IsWeb() && HttpContext.Current.Items[Session_key] != null) // for web app
            {
                return (Dictionary<string, IDbAction>)HttpContext.Current.Items[Session_key];
            }

            return dbActions;
        }

        /// <summary>
        /// The first session of a request creates the dictionary that holds it; later names are
        /// added to the same dictionary. Each name therefore maps to one session for the life of
        /// the request.
        /// </summary>
        private static IDbAction GetDbSessionForWeb(string connStrName)
        {
            IDbAction db = null;
            if (HttpContext.Current.Items[Session_key] == null)
            {
                if (HttpContext.Current.Items[Session_key] == null)
                {
                    db = CreateDbSession(connStrName);

                    Dictionary<string, IDbAction> nDic = new Dictionary<string, IDbAction>();
                    nDic.Add(connStrName, db);
                    HttpContext.Current.Items[Session_key] = nDic;
                    return db;
                }


            }

            Dictionary<string, IDbAction> dic = (Dictionary<string, IDbAction>)HttpContext.Current.Items[Session_key];

            if (dic.ContainsKey(connStrName))
            {
                db = dic[connStrName];
            }
            else
            {
                db = CreateDbSession(connStrName);
                dic.Add(connStrName, db);
            }

            return db;
        }

        /// <summary>
        /// Stores or replaces the session for the name in the request's dictionary, creating the
        /// dictionary when it is absent.
        /// </summary>
        private static void SetDbSessionForWeb(string connStrName, IDbAction action)
        {
            if (HttpContext.Current.Items[Session_key] == null)
            {
                if (HttpContext.Current.Items[Session_key] == null)
                {
                    Dictionary<string, IDbAction> nDic = new Dictionary<string, IDbAction>();
                    nDic.Add(connStrName, action);
                    HttpContext.Current.Items[Session_key] = nDic;
                    return;
                }

            }

            Dictionary<string, IDbAction> dic = (Dictionary<string, IDbAction>)HttpContext.Current.Items[Session_key];

            if (dic.ContainsKey(connStrName))
            {
                dic[connStrName] = action;
            }
            else
            {
                dic.Add(connStrName, action);
            }
        }
        /// <summary>
        /// Under a web host the request scope is used. Otherwise the thread-static dictionary,
        /// created on first use, caches one session per name for the thread. Any failure while
        /// creating a session is logged with the name and rethrown unchanged.
        /// </summary>
        public static IDbAction GetDbSession(string connStrName)
        {
            try
            {
                IDbAction db = null;
                if (DBCommon.IsWeb())
                {
                    return GetDbSessionForWeb(connStrName);
                }

                if (dbActions == null || !dbActions.ContainsKey(connStrName))
                {
                    if (dbActions == null || !dbActions.ContainsKey(connStrName))
                    {
                        db = CreateDbSession(connStrName);
                        if (dbActions == null)
                        {
                            dbActions = new Dictionary<string, IDbAction>();
                        }
                        dbActions.Add(connStrName, db);
                    }
                }

                // Reading through the dictionary returns the cached instance, so repeated calls
                // with one name on one thread get the same session.
                return dbActions[connStrName];
            }
            catch (Exception e)
            {
                LogManager.GetLogger().AddLog("[DBSessionFactory错误] 请检查数据库连接字符串[" + connStrName + "]:" + e.ToString(), LogType.Error);
                throw;
            }
        }

        /// <summary>
        /// Replaces the session a name resolves to in the current scope. Execution continues past
        /// the web branch, so in a web request the session is also stored in the thread-static
        /// dictionary.
        /// </summary>
        public static void SetDbAction(string connStrName, IDbAction db)
        {
            try
            {
                if (DBCommon.IsWeb())
                {
                    SetDbSessionForWeb(connStrName, db);
                }

                if (dbActions == null || !dbActions.ContainsKey(connStrName))
                {
                    if (dbActions == null || !dbActions.ContainsKey(connStrName))
                    {
                        if (dbActions == null)
                        {
                            dbActions = new Dictionary<string, IDbAction>();
                        }
                        dbActions.Add(connStrName, db);
                        return;
                    }
                }
                dbActions[connStrName] = db;

            }
            catch (Exception e)
            {
                LogManager.GetLogger().AddLog("[DBSessionFactory错误] 请检查数据库连接字符串[" + connStrName + "]:" + e.ToString(), LogType.Error);
                throw;
            }
        }
        /// <summary>
        /// 获取当前个线程或者WEB AppDomain的DB会话
        /// </summary>
        /// <returns></returns>
        public static IDbAction GetDbSession()
        {
            // "MainServer" is the connection-string name used whenever none is given.
            return GetDbSession("MainServer");
        }
        /// <summary>
        /// 强制创建新的会话
        /// </summary>
        /// <param name="connStrName"></param>
        /// <returns></returns>
        public static IDbAction CreateDbSession(string connStrName)
        {
            // Always builds a new, uncached session; it is shared only if it is registered with
            // SetDbAction.
            IDbBaseAction dba = new MyDbBaseAction();
            dba.DbProvider = DBCommon.GetProvider(connStrName);
            // Binding here means even an uncached session raises into the scope-wide handlers, so
            // committing it commits every session cached for the current thread or request.
            dba.ECommit += new EventHandler(baseAction_ECommit);
            dba.ERollBack += new EventHandler(baseAction_ERollBack);

            IDbAction action = new MyDbAction();
            action.BaseAction = dba;

            IModelAction ma = new MyModelAction();
            action.ModelAction = ma;

            ISqlMapAction sqlMapAction = new MySqlMapAction();
            sqlMapAction.BaseAction = dba;

            ISqlMapping smapping = new MySqlMapping();

            smapping.SqlMappingReader = new XmlSqlMapReader();

            // The MappingPath setting is appended directly with no separator added, so it is
            // written relative to the base directory, e.g. "Maps\".
            smapping.SqlMappingReader.FilePath = Util.GetCurrentDirectory();
            if (!string.IsNullOrEmpty(Util.GetAppSettingValueByKey("MappingPath")))
            {
                smapping.SqlMappingReader.FilePath = smapping.SqlMappingReader.FilePath + Util.GetAppSettingValueByKey("MappingPath");
            }

            sqlMapAction.SqlMapping = smapping;
            action.SqlMapAction = sqlMapAction;


            return action;
        }

        public static void InitMappingFiles()
        {
            XmlSqlMapReader smr = new XmlSqlMapReader();

            smr.FilePath = Util.GetCurrentDirectory();

            if (!string.IsNullOrEmpty(Util.GetAppSettingValueByKey("MappingPath")))
            {
                smr.FilePath = smr.FilePath + Util.GetAppSettingValueByKey("MappingPath");
            }
            // Uses the same folder rule as CreateDbSession and loads every mapping file into the
            // reader's cache in one pass.
            smr.ReadAllToCache();
        }
        /// <summary>
        /// 供全局静态使用的方法
        /// </summary>
        public static XmlSqlMapReader SqlMappingReader { get; set; }


        /// <summary>
        /// Rolls back every session in the current scope when any of them raises ERollBack. A
        /// failure is logged and the loop moves on to the next session; a missing scope does nothing.
        /// </summary>
        private static void baseAction_ERollBack(object sender, EventArgs e)
        {
            var dbAction = DbSessionFactory.GetCurrentDb();

            if (dbAction == null)
            {
                return;
            }
            foreach (var item in dbAction)
            {
                try
                {
                    // The handler is detached while RollBack runs, so a rollback that raises
                    // ERollBack again does not re-enter this method for the same session.
                    item.Value.BaseAction.ERollBack -= new EventHandler(baseAction_ERollBack);
                    item.Value.BaseAction.RollBack();
                }
                catch (Exception ex)
                {
                    LogManager.GetLogger().Error("数据库[" + item.Key + "]回滚失败！" + ex.Message);

                }
                finally
                {
                    item.Value.BaseAction.ERollBack += new EventHandler(baseAction_ERollBack);
                }
            }

        }


        /// <summary>
        /// Commits every session in the current scope when any of them raises ECommit; an empty or
        /// missing scope does nothing.
        /// </summary>
        private static void baseAction_ECommit(object sender, EventArgs e)
        {
            var dbAction = DbSessionFactory.GetCurrentDb();

            if (dbAction == null || dbAction.Count == 0)
            {
                return;
            }


            // Sessions commit one by one, so when one fails and is rolled back, the sessions
            // before it stay committed.
            foreach (var item in dbAction)
            {
                try
                {
                    item.Value.BaseAction.ECommit -= new EventHandler(baseAction_ECommit);
                    item.Value.BaseAction.Commit();
                }
                catch (Exception ex)
                {
                    LogManager.GetLogger().Error("数据库[" + item.Key + "]提交失败！" + ex.Message);
                    item.Value.BaseAction.RollBack();
                }
                finally
                {
                    item.Value.BaseAction.ECommit += new EventHandler(baseAction_ECommit);
                }
            }

        }

        /// <summary>
        /// Starts a transaction only on sessions already in the scope; sessions created afterwards
        /// are not included. A session that fails to start is rolled back, and the rest continue.
        /// </summary>
        public static void BeginTx()
        {
            var dbAction = DbSessionFactory.GetCurrentDb();

            if (dbAction == null || dbAction.Count == 0)
            {
                return;
            }

            foreach (var item in dbAction)
            {
                try
                {
                    item.Value.BaseAction.BeginTransaction();
                }
                catch (Exception ex)
                {
                    LogManager.GetLogger().Error("数据库[" + item.Key + "]开启事务失败！" + ex.Message);
                    item.Value.BaseAction.RollBack();
                }
            }
        }

        /// <summary>
        /// Same steps as the ECommit handler, called directly, with the handler detached so each
        /// Commit does not trigger another scope-wide pass.
        /// </summary>
        public static void CommitTx()
        {
            var dbAction = DbSessionFactory.GetCurrentDb();

            if (dbAction == null || dbAction.Count == 0)
            {
                return;
            }


            foreach (var item in dbAction)
            {
                try
                {
                    item.Value.BaseAction.ECommit -= new EventHandler(baseAction_ECommit);
                    item.Value.BaseAction.Commit();
                }
                catch (Exception ex)
                {
                    LogManager.GetLogger().Error("数据库[" + item.Key + "]提交失败！" + ex.Message);
                    item.Value.BaseAction.RollBack();
                }
                finally
                {
                    item.Value.BaseAction.ECommit += new EventHandler(baseAction_ECommit);
                }
            }
        }

        public static void RollbackTx()
        {
            var dbAction = DbSessionFactory.GetCurrentDb();

            // Only null is checked; an empty dictionary just loops zero times.
            if (dbAction == null)
            {
                return;
            }

            foreach (var item in dbAction)
            {
                try
                {
                    item.Value.BaseAction.ERollBack -= new EventHandler(baseAction_ERollBack);
                    item.Value.BaseAction.RollBack();
                }
                catch (Exception ex)
                {
                    LogManager.GetLogger().Error("数据库[" + item.Key + "]回滚失败！" + ex.Message);

                }
                finally
                {
                    item.Value.BaseAction.ERollBack += new EventHandler(baseAction_ERollBack);
                }
            }
        }

        public static IDbAction CreateDbSession()
        {
            return CreateDbSession("MainServer");
        }


        /// <summary>
        /// Returns a new MyID bound to the given provider on every call.
        /// </summary>
        public static IIDCreator GetIDCreator(IDbProvider p)
        {
            IIDCreator creator = new MyID();
            creator.Provider = p;
            return creator;
        }

        private static object locker = new object();

    }
}
