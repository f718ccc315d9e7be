using End.DataCore;
using End.DataCore.Caches;
using End.DataCore.Implements;
using End.DataCore.Interfaces;
using End.DataCore.ModelBase;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 测试用模型：player表
    /// </summary>
    public class Player : ObjBase
    {
        public Player() : base("player")
        {
            AddColumn("ID", ColumnType.Int);
            AddColumn("name", ColumnType.String);
            AddColumn("score", ColumnType.Int);
        }

        public static Player Of(string name, int score)
        {
            Player p = new Player();
            p.SetValue("name", name);
            p.SetValue("score", score);
            return p;
        }
    }

    /// <summary>
    /// 测试库 main.db：每个测试开始时重建表
    /// </summary>
    public static class Db
    {
        static readonly string[] Schema =
        {
            "drop table if exists player",
            "create table player(ID integer primary key autoincrement, name text, score int)",
            "drop table if exists max_ids",
            "create table max_ids(table_name text, max_id int)",
            "drop table if exists base_function",
            "create table base_function(ID int, Code text, ParentID int, FType text, Title text, Url text, RecursiveValue text, SortID int, IsDeleted int)",
        };

        public static IDbAction Reset()
        {
            IDbAction db = DbSessionFactory.GetDbSession();
            foreach (string sql in Schema)
            {
                db.ExecuteNonQuery(sql);
            }
            return db;
        }

        public static List<Column> Parms(params Column[] cols)
        {
            return new List<Column>(cols);
        }

        public static string[] Names(DataTable dt)
        {
            return dt.Rows.Cast<DataRow>().Select(r => r["name"].ToString()).ToArray();
        }
    }

    public class DataTests
    {
        [Fact]
        public void NamedSessionsRunSqlAndShareTransactions()
        {
            IDbAction main = Db.Reset();
            IDbAction second = DbSessionFactory.GetDbSession("Second");
            Assert.Same(main, DbSessionFactory.GetDbSession("MainServer"));
            Assert.NotSame(main, second);
            IDbAction other = null;
            Thread t = new Thread(() => other = DbSessionFactory.GetDbSession());
            t.Start();
            t.Join();
            Assert.NotSame(main, other);

            second.ExecuteNonQuery("create table if not exists note(txt text)");
            second.ExecuteNonQuery("delete from note");
            string insert = "insert into player(name, score) values(@name, @score)";
            List<Column> ann = Db.Parms(new Column("name", "ann"), new Column("score", "5", ColumnType.Int));

            DbSessionFactory.BeginTx();
            Assert.Equal(1, main.ExecuteNonQuery(insert, ann));
            second.ExecuteNonQuery("insert into note values('x')");
            DbSessionFactory.RollbackTx();
            Assert.Equal(0, Convert.ToInt32(main.ExecuteScalar("select count(*) from player")));
            Assert.Equal(0, Convert.ToInt32(second.ExecuteScalar("select count(*) from note")));

            // 一个会话提交，同一线程的所有会话一起提交
            DbSessionFactory.BeginTx();
            main.ExecuteNonQuery(insert, ann);
            second.ExecuteNonQuery("insert into note values('x')");
            main.BaseAction.Commit();
            second.BaseAction.RollBack();
            Assert.Equal("ann", main.ExecuteQuery("select name from player").Rows[0][0]);
            Assert.Equal(1, Convert.ToInt32(second.ExecuteScalar("select count(*) from note")));

            // 没有缓存会话的线程上回滚
            Exception error = null;
            t = new Thread(() => error = Record.Exception(() =>
            {
                using (IDbAction own = DbSessionFactory.CreateDbSession("MainServer"))
                {
                    own.BaseAction.BeginTransaction();
                    own.ExecuteNonQuery("delete from player");
                    own.BaseAction.RollBack();
                }
            }));
            t.Start();
            t.Join();
            Assert.Null(error);
            Assert.Equal(1, Convert.ToInt32(main.ExecuteScalar("select count(*) from player")));

            // 未配置的连接名沿用 MainServer
            using (IDbAction nope = DbSessionFactory.CreateDbSession("Nope"))
            {
                Assert.Equal("ann", nope.ExecuteScalar("select name from player"));
            }
        }

        [Fact]
        public void PageQueryCountsAndCutsPages()
        {
            IDbAction db = Db.Reset();
            for (int i = 1; i <= 5; i++)
            {
                db.ExecuteNonQuery("insert into player(name, score) values('p" + i + "', " + i + ")");
            }
            SqlMapper m = new SqlMapper { SelectFrom = "select name, score from player", Where = " and score >= @min", Order = "score" };
            PageInfo page = db.PageQuery(m, 2, 2, Db.Parms(new Column("min", "2", ColumnType.Int)));

            Assert.Equal(4, page.TotalCount);
            Assert.Equal(2, page.PageCount);
            Assert.Equal(3, page.StartIndex);
            Assert.Equal(new[] { "p4", "p5" }, Db.Names(page.ResultTable));
            page.TableToList();
            Assert.Null(page.ResultTable);
            Assert.Equal("p4", page.ResultList[0]["name"]);
        }

        [Fact]
        public void SqlServerPageSql()
        {
            SqlMapper m = new SqlMapper { SelectFrom = "select * from t", Where = " and a=1", Group = "b", Order = "c" };
            PageInfo p = new PageInfo { StartIndex = 3, PageSize = 2 };
            Assert.Equal("select count(*) from (select * from t where 1=1  and a=1 group by b) tmp", SqlUtil.GetPageCountSql(p, m, DBCommon.DBTYPE_SQLSERVER));
            string ms = SqlUtil.GetPageSql(p, m, DBCommon.DBTYPE_SQLSERVER);
            Assert.Contains("ROW_NUMBER() over(order by c)", ms);
            Assert.EndsWith("rownum between 3 and 4", ms);
            m.Order = null;
            Assert.Contains("ROW_NUMBER() over(order by (select null))", SqlUtil.GetPageSql(p, m, DBCommon.DBTYPE_SQLSERVER));
        }

        [Fact]
        public void MappedSqlRunsById()
        {
            IDbAction db = Db.Reset();
            ISqlMapAction map = db.SqlMapAction;
            Assert.Equal(1, map.ExecuteNonQuery("player.add", Db.Parms(new Column("name", "ann"), new Column("score", "5", ColumnType.Int))));
            map.ExecuteNonQuery("player.add", Db.Parms(new Column("name", "bob"), new Column("score", "9", ColumnType.Int)));

            Column min = new Column("min", "1", ColumnType.Int);
            Assert.Equal(new[] { "ann" }, Db.Names(map.ExecuteQuery("player.list", Db.Parms(min, new Column("name", "ann")))));
            // 条件片段只加在副本上，模板不变
            Assert.Equal(new[] { "bob", "ann" }, Db.Names(map.ExecuteQuery("player.list", Db.Parms(min))));
            Assert.Equal(" and score >= @min", ((SqlMapper)CacheManager.GetSqlMappingCache().GetCache("player.list")).Where);

            PageInfo page = map.PageQuery("player.list", 2, 1, Db.Parms(min));
            Assert.Equal(2, page.TotalCount);
            Assert.Equal(new[] { "ann" }, Db.Names(page.ResultTable));
        }

        [Fact]
        public void MappedSqlRules()
        {
            IDbAction db = Db.Reset();
            ISqlMapAction map = db.SqlMapAction;
            map.ExecuteNonQuery("player.add", Db.Parms(new Column("name", "ann"), new Column("score", "5", ColumnType.Int)));
            // IsReplaceValue 的值直接拼入SQL
            Assert.Empty(map.ExecuteQuery("player.list", Db.Parms(new Column("min", "6") { IsReplaceValue = true })).Rows);
            Assert.Single(map.ExecuteQuery("player.list", Db.Parms(new Column("min", "5") { IsReplaceValue = true })).Rows);
            // 找不到的SqlID
            Assert.Contains("player.none", Assert.Throws<ArgumentException>(() => map.ExecuteQuery("player.none", null)).Message);
            Assert.Throws<ArgumentException>(() => map.ExecuteNonQuery("player.none", null));
            Assert.Throws<ArgumentException>(() => map.PageQuery("player.none", 1, 1, null));
        }

        [Fact]
        public void MapFilesLoadIntoCacheAtStart()
        {
            ICache sqls = CacheManager.GetSqlMappingCache();
            sqls.Clear();
            DbSessionFactory.InitMappingFiles();
            Assert.IsType<SqlMapper>(sqls.GetCache("player.list"));
            Assert.IsType<SqlMapper>(sqls.GetCache("player.add"));
        }

        [Fact]
        public void GetSqlAddsOnlyTheGivenConditions()
        {
            ISqlMapping mapping = Db.Reset().SqlMapAction.SqlMapping;
            Column min = new Column("min", "1", ColumnType.Int);
            Assert.Equal("select name, score from player where 1=1  and score >= @min and name = @name order by score desc",
                mapping.GetSql("player.list", Db.Parms(min, new Column("name", "ann"))));
            Assert.Equal("select name, score from player where 1=1  and score >= @min order by score desc",
                mapping.GetSql("player.list", Db.Parms(min)));
        }

        [Fact]
        public void ExportCopiesTablesToAnotherDb()
        {
            IDbAction from = Db.Reset();
            IDbAction to = DbSessionFactory.GetDbSession("Second");
            foreach (IDbAction db in new[] { from, to })
            {
                db.ExecuteNonQuery("drop table if exists exp_a");
                db.ExecuteNonQuery("create table exp_a(id int, txt text)");
                db.ExecuteNonQuery("drop table if exists exp_b");
                db.ExecuteNonQuery("create table exp_b(k text, n int)");
            }
            from.ExecuteNonQuery("insert into exp_a values(1, 'a'), (2, null)");
            from.ExecuteNonQuery("insert into exp_b values('x', 7)");

            DBCommon.ExportData(from, to, "exp_a,exp_b");
            Func<string, string> rows = t => string.Join(";", to.ExecuteQuery("select * from " + t).Rows.Cast<DataRow>()
                .Select(r => string.Join(",", r.ItemArray.Select(v => v is DBNull ? "NULL" : v.ToString()))));
            Assert.Equal("1,a;2,NULL", rows("exp_a"));
            Assert.Equal("x,7", rows("exp_b"));
        }

        [Fact]
        public void ModelCrud()
        {
            IDbAction db = Db.Reset();
            IModelAction ma = db.ModelAction;
            Player p = Player.Of("ann", 5);
            Assert.Equal(1, ma.Insert(p));
            Assert.Equal("1", p.GetValue("ID"));
            ma.Insert(Player.Of("bob", 9));

            p.InitData();
            p.SetValue("score", 7);
            Assert.True(p.IsModified);
            Assert.Equal(1, ma.Update(p));
            Assert.False(p.IsModified);
            Player got = ma.GetObjById<Player>("1");
            Assert.Equal("7", got.GetValue("score"));

            Assert.Equal("ann", ma.GetObjs<Player>(Db.Parms(DBCommon.CreateParm("name", "n", OperType.LIKE)))[0].GetValue("name"));
            Assert.Equal(2, ma.GetCount<Player>(null));
            ModelPageInfo<Player> page = ma.GetPageObjs<Player>("score desc", null, 2, 1, null);
            Assert.Equal(2, page.TotalCount);
            Assert.Equal(2, page.PageCount);
            Assert.Equal("ann", page.ResultList.Single().GetValue("name"));

            Assert.Equal(1, ma.Delete(got));
            Assert.Null(ma.GetObjById<Player>("1"));
        }

        [Fact]
        public void ModelRules()
        {
            IDbAction db = Db.Reset();
            IModelAction ma = db.ModelAction;
            List<ModifyType> events = new List<ModifyType>();
            EventHandler<EventModel> h = (s, e) => events.Add(e.Modify);
            EventCenter.MODIFY_MODEL += h;
            try
            {
                ma.Insert(Player.Of("ann", 5));
                ma.Insert(Player.Of("bob", 9));
                Assert.Equal("Insert,Insert", string.Join(",", events));
            }
            finally
            {
                EventCenter.MODIFY_MODEL -= h;
            }
            // LLIKE：以值结尾；GLIKE：以值开头
            Assert.Equal("ann", ma.GetObjs<Player>(Db.Parms(DBCommon.CreateParm("name", "n", OperType.LLIKE)))[0].GetValue("name"));
            Assert.Equal("bob", ma.GetObjs<Player>(Db.Parms(DBCommon.CreateParm("name", "b", OperType.GLIKE)))[0].GetValue("name"));
            Assert.Empty(ma.GetObjs<Player>(Db.Parms(DBCommon.CreateParm("name", "a", OperType.LLIKE))));
            Assert.Equal(1, ma.GetCount<Player>(Db.Parms(DBCommon.CreateParm("score", "5", ColumnType.Int, OperType.GT))));

            Player p = ma.GetObjById<Player>("2");
            // 未修改的对象不更新；只有主键不同的同值记录才算存在
            Assert.Equal(1, ma.Update(p));
            Assert.False(ma.IsExists(p, Db.Parms(new Column("name", "bob"))));
            Assert.True(ma.IsExists(p, Db.Parms(new Column("name", "ann"))));
            Assert.Contains("name=bob(", p.ToString());

            // 主键按值拼入SQL时也是 ID=值
            p.Keys["ID"].IsReplaceValue = true;
            p.SetValue("score", 3);
            Assert.Equal(1, ma.Update(p));
            // 按类型取对象
            Assert.Equal(3, Convert.ToInt32(Assert.IsType<Player>(ma.GetObjs(typeof(Player), Db.Parms(new Column("name", "bob")))[0]).GetValue("score")));
            // 没有主键的对象不删除
            p.Keys.Clear();
            Assert.Equal(0, ma.Delete(p));
            Assert.Equal(2, ma.GetCount<Player>(null));
        }

        [Fact]
        public void IdBlocksFromMaxIds()
        {
            Db.Reset();
            IIDCreator ids = DbSessionFactory.GetIDCreator(DBCommon.GetProvider("MainServer"));
            Assert.Equal(1, ids.GetID("player", 5));
            Assert.Equal(6, ids.GetID("player", 5));
            Assert.Equal(11, ids.GetID("player"));
            Assert.Equal(1, ids.GetID("guild"));
            // second.db 没有 max_ids 表：回滚并返回 -1
            Assert.Equal(-1, DbSessionFactory.GetIDCreator(DBCommon.GetProvider("Second")).GetID("player"));
        }

        [Fact]
        public void MenuTreeFromBaseFunction()
        {
            IDbAction db = Db.Reset();
            db.ExecuteNonQuery("insert into base_function values(1,'C1',0,'menu','系统','',null,1,0)");
            db.ExecuteNonQuery("insert into base_function values(2,'C2',1,'menu','用户','user.aspx','C1',2,0)");
            db.ExecuteNonQuery("insert into base_function values(3,'C3',1,'button','删除','',null,3,0)");
            db.ExecuteNonQuery("insert into base_function values(4,'C4',0,'menu','旧菜单','',null,4,1)");

            MenuItem root = new MenuBuilder().GetAllMenu();
            Assert.Equal("0", root.resid);
            MenuItem sys = Assert.Single(root.submenu);
            Assert.Equal("系统", sys.text);
            MenuItem user = Assert.Single(sys.submenu);
            Assert.Equal("2", user.resid);
            Assert.Equal("user.aspx", user.param);
            Assert.Null(user.submenu);
        }

        [Fact]
        public void CachesKeepAndExpire()
        {
            ICache c = CacheManager.GetCommonCache();
            c.AddCache("k", 42);
            c.AddCache("k", 43);
            Assert.Equal(42, c.GetCache("k"));
            Assert.Equal(1, c.GetUseCount("k"));
            c.GetCacheItem("k").CreateTime = DateTime.Now.AddMinutes(-2);
            CacheManager.ClearCache(c);
            Assert.False(c.ContainsKey("k"));

            c.EnableCache = false;
            try
            {
                c.AddCache("k", 1);
                Assert.False(c.ContainsKey("k"));
            }
            finally
            {
                c.EnableCache = true;
            }

            // SQL映射读过一次即进缓存，过期后被清掉
            ICache sqls = CacheManager.GetSqlMappingCache();
            Db.Reset().SqlMapAction.ExecuteQuery("player.list", Db.Parms(new Column("min", "1", ColumnType.Int)));
            Assert.IsType<SqlMapper>(sqls.GetCache("player.list"));
            CacheItem item = sqls.GetCacheItem("player.list");
            item.CreateTime = DateTime.Now.AddSeconds(-sqls.CacheTime);
            CacheManager.ClearCache(sqls);
            Assert.False(sqls.ContainsKey("player.list"));
        }
    }
}
