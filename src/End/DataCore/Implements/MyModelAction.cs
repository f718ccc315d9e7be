/*
 * Turns ObjBase models into SQL text and runs it through the IDbAction held in MyAction: insert,
 * update, delete, load by ID, filtered lists, counts, paged queries and existence checks. Setting
 * MyAction runs InitData, which picks the parameter prefix and the string-concatenation operator
 * from the provider's DbTypeString, so MyAction must be set before any other call. Insert, Update,
 * Delete and IsExists clear the shared command's parameters, bind values through AddParam, set
 * CommandText and execute on that same command. The read methods instead build a WHERE 1=1 clause
 * from Column lists and pass the SQL plus those columns to MyAction's query methods. Insert
 * statements are cached per table name in a static dictionary that all instances share, guarded by
 * a static lock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using End.DataCore.ModelBase;
using End.DataCore.Log;
using End.DataCore.Interfaces;

namespace End.DataCore.Implements
{
    public class MyModelAction : IModelAction
    {

        #region 字段

        /// <summary>
        /// Assigning this also runs InitData, so the value must not be null: InitData reads
        /// MyAction.BaseAction straight away.
        /// </summary>
        public IDbAction MyAction
        {
            get { return _myAction; }
            set
            {
                _myAction = value;
                InitData();
            }
        }
        private IDbAction _myAction = null;

        /// <summary>
        /// Placeholder prefix written before column names in SQL. It is '@' by default and becomes
        /// ':' for Oracle in InitData.
        /// </summary>
        private String _varPre = "@";
        /// <summary>
        /// Concatenation operator used by GetLikeStr. It is '+' by default, '||' for Oracle and
        /// SQLite, and the marker 'concat' for MySQL, which GetLikeStr turns into a concat(...)
        /// call.
        /// </summary>
        private String _addStr = "+";

        private ILog _logger = LogManager.GetTinyLogger("End.DataCore.Implements.MyModelAction");


        //tablename->sqlstring 
        public static Dictionary<String, String> InsertSql = new Dictionary<string, string>();
        #endregion
        #region 函数

        public MyModelAction()
        {
        }

        /// <summary>
        /// 添加或替换参数
        /// </summary>
        public void AddParam(IDataParameter p)
        {
            // Parameters are keyed by name. If IsExists is given a column with the same name as a
            // key, the key's parameter replaces the column's, and both placeholders then read the
            // key value.
            if (MyAction.BaseAction.GetCommand().Parameters.Contains(p.ParameterName))
            {
                MyAction.BaseAction.GetCommand().Parameters[p.ParameterName] = p;
            }
            else
            {
                MyAction.BaseAction.GetCommand().Parameters.Add(p);
            }
        }
        /// <summary>
        /// The checks run in order and each sets only the fields its provider needs. A DbTypeString
        /// that matches none of them leaves the current values, which on the first assignment are
        /// '@' and '+'.
        /// </summary>
        private void InitData()
        {
            if (DBCommon.DBTYPE_ORACLE.Equals(MyAction.BaseAction.DbProvider.DbTypeString))
            {
                _varPre = ":";
                _addStr = "||";
            }
            if (DBCommon.DBTYPE_MYSQL.Equals(MyAction.BaseAction.DbProvider.DbTypeString))
            {
                _addStr = "concat";
            }
            if (DBCommon.DBTYPE_SQLITE.Equals(MyAction.BaseAction.DbProvider.DbTypeString))
            {
                _addStr = "||";
            }
        }

        /// <summary>
        /// This does nothing unless Util.ShowSql.Value is set. When it is, the SQL is logged,
        /// tagged with the hash code of the current IDbAction, and also written to the console with
        /// a timestamp.
        /// </summary>
        private void ShowSql(string sql)
        {
            if (Util.ShowSql.Value)
            {
                _logger.Info("【sql@" + this._myAction.GetHashCode() + "】:" + sql);
                Console.WriteLine(String.Format("[{0}] {1}", DateTime.Now.ToString(), sql));
            }
        }

        private string GetInsertSql(ObjBase obj, out List<Column> pams)
        {
            string key = obj.TableName;
            pams = new List<Column>();
            string sql = string.Empty;
            StringBuilder sbCols = null;
            StringBuilder sbVals = null;
            
            //读也要加锁，免得和写入同时进行
            lock (lockObj)
            {
                InsertSql.TryGetValue(key, out sql);
            }
            // The builders exist only when no cached text was found, so every later use of sbCols
            // or sbVals sits behind the same empty-sql test.
            if (string.IsNullOrEmpty(sql))
            {
                sbCols = new StringBuilder(" INSERT INTO ");
                sbVals = new StringBuilder();
                sbCols.Append(key);
                sbCols.Append(" (");
            }

            // Clearing first drops parameters left by an earlier statement on the shared command.
            // Parameters are rebound even when the SQL comes from the cache, because the cache
            // holds only the text.
            MyAction.BaseAction.GetCommand().Parameters.Clear();

            foreach (Column item in obj.Columns.Values)
            {
                // AUTO keys are generated by the database, so they get neither a column entry nor
                // a parameter.
                if (item.IsKey && item.IdentityType == IdentityType.AUTO)
                {
                    continue;
                }
                IDataParameter p =  MyAction.BaseAction.CreateParameter();

                p.ParameterName = item.Name;
                p.DbType = item.GetDbType();
                p.Value = item.DbTypeValue();

                AddParam(p);
                if (string.IsNullOrEmpty(sql))
                {
                    sbCols.Append(item.Name+",");
                    sbVals.Append(_varPre + item.Name.Trim() + ",");
                }
            }
            // The cache is keyed only by table name. Every object for the same table must
            // therefore yield the same set of non-AUTO columns, or the cached placeholders will
            // not match the bound parameters.
            if (!string.IsNullOrEmpty(sql))
            {
                this.ShowSql(sql);
                return sql;
            }
            string rsql = sbCols.ToString().TrimEnd(',') + ") Values(" + sbVals.ToString().TrimEnd(',') + ")";

            // The outer check avoids the lock once the key is cached. The inner check, under the
            // lock, stops two threads that both missed from adding the same key, which
            // Dictionary.Add would reject with an exception.
            if (!InsertSql.ContainsKey(key))
            {
                //多线程时要加此锁
                lock (lockObj) 
                {
                    if (!InsertSql.ContainsKey(key))
                    {
                        InsertSql.Add(key, rsql);
                    }
                }
            }
            this.ShowSql(rsql);
            return rsql;
        }
        /// <summary>
        /// Static, so one lock covers the static InsertSql across all instances.
        /// </summary>
        private static object lockObj = new object();

        public virtual Int32 Insert(ObjBase obj)
        {
            return Insert(obj, true);
        }

        /// <summary>
        /// Passing false for getID skips reading back the generated key.
        /// </summary>
        public Int32 Insert(ObjBase obj, bool getID)
        {
            List<Column> pams;
            string sql = GetInsertSql(obj, out pams);

            MyAction.BaseAction.GetCommand().CommandText = sql;
            // The command still holds the parameters GetInsertSql bound; the return value is the
            // affected-row count.
            Int32 n = MyAction.BaseAction.GetCommand().ExecuteNonQuery();

            //通过匿名属性获取唯一ID，部分数据库不支持
            if (getID && obj.Columns.ContainsKey("ID") && obj.Columns["ID"].IdentityType == IdentityType.AUTO)
            {
                // Only a column named exactly ID with AUTO identity is refreshed. Its value comes
                // from MyAction.GetCurrentID and is stored as a string.
                obj.Columns["ID"].SetValue(MyAction.GetCurrentID(null).ToString());
            }
            // The event is raised after the statement runs, whatever the row count.
            EventCenter.ON_MODIFY_MODEL(ModifyType.Insert, obj);
            return n;
        }

        public virtual Int32 Update(ObjBase obj)
        {
            return Update(obj, null);
        }

        /// <summary>
        /// 参数元数据的值就是实体的值
        /// </summary>
        public virtual Int32 Update(ObjBase obj, List<Column> parms)
        {
            // An unmodified object returns 1 without touching the database or raising the event.
            // An object with no keys returns 0, even when parms would supply the WHERE columns.
            if (!obj.IsModified)
            {
                return 1;
            }
            Int32 rows = 0;
            if (obj.Keys.Count == 0 || !obj.IsModified)
            {
                return 0;
            }

            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("update ");
            sbSql.Append(obj.TableName);
            sbSql.Append(" set ");

            StringBuilder where = new StringBuilder(" where 1=1 ");

            MyAction.BaseAction.GetCommand().Parameters.Clear();
            Boolean hasSetColumn = false;
            IDataParameter p = null;
            // Only modified non-key columns go into SET. Ordinary values are bound as parameters,
            // while an IsReplaceValue column has its Value text written directly into the SQL.
            foreach (Column item in obj.Columns.Values)
            {
                if (item.IsModified && !item.IsKey)
                {
                    sbSql.Append(item.Name);
                    sbSql.Append("=");
                    if (!item.IsReplaceValue)
                    {
                        sbSql.Append(_varPre);
                        sbSql.Append(item.Name);

                        p = MyAction.BaseAction.CreateParameter();

                        p.ParameterName = item.Name;
                        p.DbType = item.GetDbType();
                        p.Value = item.DbTypeValue();
     
                        AddParam(p);
                    }
                    else
                    {
                        sbSql.Append(item.Value.ToString());
                    }
                    sbSql.Append(",");
                    hasSetColumn = true;
                }
            }
            // If the only modified flags were on key columns, there is nothing to SET, so nothing
            // runs and 0 is returned.
            if (!hasSetColumn)
            {
                return 0;
            }
            //where加上主键条件或列条件
            if (parms == null || parms.Count == 0)
            {
                // Default WHERE: every key is ANDed in. Example: modified Name and Age, key ID and
                // '@' give 'update T set Name=@Name,Age=@Age where 1=1  and ID=@ID'.
                foreach (Column item in obj.Keys.Values)
                {
                    where.Append(" and ");
                    where.Append(item.Name);
                    if (!item.IsReplaceValue)
                    {
                        where.Append("=");
                        where.Append(_varPre);
                        where.Append(item.Name);

                        p = MyAction.BaseAction.CreateParameter();

                        p.ParameterName = item.Name;
                        p.DbType = item.GetDbType();
                        p.Value = item.DbTypeValue();

                        AddParam(p);
                    }
                    else
                    {
                        where.Append("=");
                        where.Append(item.Value);
                    }
                }
            }
            else
            {
                // Caller-supplied columns replace the key condition entirely, and keys are then
                // not part of the WHERE.
                foreach (Column item in parms)
                {
                    where.Append(" and ");
                    where.Append(item.Name);
                    if (!item.IsReplaceValue)
                    {
                        where.Append("=");
                        where.Append(_varPre);
                        where.Append(item.Name);

                        p = MyAction.BaseAction.CreateParameter();

                        p.ParameterName = item.Name;
                        p.DbType = item.GetDbType();
                        p.Value = item.DbTypeValue();

                        AddParam(p);
                    }
                    else
                    {
                        where.Append("=");
                        where.Append(item.Value);
                    }
                }
            }

            ShowSql(sbSql.ToString().TrimEnd(',') + where);

            // The statement runs on the shared command with the parameters bound above.
            // obj.InitData runs only when at least one row changed, while the event below is
            // raised whatever the row count.
            MyAction.BaseAction.GetCommand().CommandText = sbSql.ToString().TrimEnd(',') + where;
                rows = MyAction.BaseAction.GetCommand().ExecuteNonQuery();
                if (rows > 0)
                {
                    obj.InitData();
                }
            EventCenter.ON_MODIFY_MODEL(ModifyType.Update, obj);
            return rows;
        }

        public virtual Int32 Delete(ObjBase obj)
        {
            //没有主键时不删除，否则条件只剩1=1会删掉整张表
            if (obj.Keys.Count == 0)
            {
                // Returning 0 here keeps the WHERE from being only 1=1.
                return 0;
            }
            MyAction.BaseAction.GetCommand().Parameters.Clear();
            string where = " where 1=1 ";
            IDataParameter p;

            // Each key is ANDed as name = prefix + name and bound. Example: keys A and B with ':'
            // give 'delete from T where 1=1  and A=:A and B=:B'.
            foreach (Column item in obj.Keys.Values)
            {
                where = where + " and " + item.Name + "=" + _varPre + item.Name;
                p = MyAction.BaseAction.CreateParameter();

                p.ParameterName = item.Name;
                p.DbType = item.GetDbType();
                p.Value = item.DbTypeValue();

                AddParam(p);
            }
            ShowSql("delete from " + obj.TableName + where);

            MyAction.BaseAction.GetCommand().CommandText = "delete from " + obj.TableName + where;
            Int32 count = MyAction.BaseAction.GetCommand().ExecuteNonQuery();

            // The event is raised even when no row was deleted.
            EventCenter.ON_MODIFY_MODEL(ModifyType.Delete, obj);
            return count;
        }

        public T GetObjById<T>(String id) where T : ObjBase
        {
            // Creates a new T through GetObjByID and casts the result; a missing row gives null.
            return (T)GetObjByID(typeof(T), id);
        }
        /// <summary>
        /// 根据主键id,给对象赋值
        /// </summary>
        public T GetObjById<T>(T t, String id) where T : ObjBase
        {
            // Fills the caller's instance t from the row whose ID equals id and returns t. If
            // nothing matches, it returns default(T), which is null, and leaves t unchanged.
            List<Column> pams = new List<Column>();
            pams.Add(new Column("ID", id));
            // The id goes to ExecuteQueryDataSet as a Column rather than being bound on the shared
            // command, and only the first table of the result is read.
            DataTable dt = MyAction.ExecuteQueryDataSet("SELECT * FROM " + t.TableName + " WHERE ID=" + _varPre + "ID", pams).Tables[0];
            if (dt == null || dt.Rows.Count == 0)
            {
                return default(T);
            }
            foreach (Column item in t.Columns.Values)
            {
                // Every column of t is copied from the first row as text. A DBNull value becomes
                // an empty string through ToString, and a model column absent from the result
                // makes the DataRow indexer throw.
                t.Columns[item.Name].Value = dt.Rows[0][item.Name] == null ? "" : dt.Rows[0][item.Name].ToString();//显示赋值，这是必须的
            }
            t.InitData();
            return t;
        }
        /// <summary>
        /// 根据主键id,给对象赋值
        /// </summary>
        public object GetObjByID(Type t, String id)
        {
            // Same steps as the generic overload, but on a fresh instance of t made with its
            // parameterless constructor; returns null when no row matches.
            ObjBase m = (ObjBase)Activator.CreateInstance(t);
            List<Column> pams = new List<Column>();
            pams.Add(new Column("ID", id));
            DataTable dt = MyAction.ExecuteQueryDataSet("SELECT * FROM " + m.TableName + " WHERE ID=" + _varPre + "ID", pams).Tables[0];
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            foreach (Column item in m.Columns.Values)
            {
                m.Columns[item.Name].Value = dt.Rows[0][item.Name] == null ? "" : dt.Rows[0][item.Name].ToString();//显示赋值，这是必须的
            }
            m.InitData();
            return m;
        }
        public string GetLikeStr(Column pam)
        {
            // For LIKE, LLIKE and GLIKE the placeholder is wrapped with LeftLike and RightLike;
            // other query types get the bare placeholder. Example: column N on Oracle gives
            // LeftLike||:N||RightLike, and on MySQL gives ' concat(LeftLike,@N,RightLike)', since
            // MySQL keeps the '@' prefix.
            if (pam.QueryType == OperType.LIKE || pam.QueryType == OperType.LLIKE || pam.QueryType == OperType.GLIKE)
            {
                if (!"concat".Equals(_addStr))
                {
                    return (pam.LeftLike + _addStr + _varPre + pam.Name + _addStr + pam.RightLike);
                }
                else
                {
                    return " concat(" + pam.LeftLike + "," + _varPre + pam.Name + "," + pam.RightLike + ")";
                }
            }
            return _varPre + pam.Name;
        }

        /// <summary>
        /// A non-empty fields string is used as given; otherwise every model column is listed.
        /// Example: columns ID and Name on table T give 'SELECT ID,Name FROM T'.
        /// </summary>
        public virtual StringBuilder BuildSelectSB(ObjBase obj,string fields)
        {
            StringBuilder sb = new StringBuilder("SELECT ");
            if (!string.IsNullOrEmpty(fields))
            {
                sb.Append(fields);
            }
            else
            {
                foreach (Column item in obj.Columns.Values)
                {
                    sb.Append((item.Name));
                    sb.Append(",");
                }
            }
            // Rebuilding through TrimEnd drops the trailing comma of the column list, and would
            // also strip trailing commas from a fields string.
            sb = new StringBuilder(sb.ToString().TrimEnd(','));
            sb.Append(" FROM ");
            sb.Append(obj.TableName);
            return sb;
        }
        public virtual StringBuilder BuildSelectWhereSB(ObjBase obj, string fields)
        {
            // The 1=1 lets BuildWhereSB add ' and ...' pieces without checking whether one is the
            // first.
            return BuildSelectSB(obj,fields).Append(" WHERE 1=1 ");
        }
        /// <summary>
        /// Each column adds ' and Name', the operator from GetQueryTypeString, then either its
        /// literal Value (IsReplaceValue) or the placeholder from GetLikeStr. A null or empty list
        /// leaves sbSql unchanged. Nothing is bound here: callers pass the same list to MyAction's
        /// execute methods.
        /// </summary>
        public virtual void BuildWhereSB(List<Column> pams, StringBuilder sbSql)
        {
            if (pams != null && pams.Count > 0)
            {
                foreach (Column item in pams)
                {
                    if (item.IsReplaceValue)
                    {
                        sbSql.Append(" and ");
                        sbSql.Append(item.Name);
                        sbSql.Append(item.GetQueryTypeString());

                        sbSql.Append(item.Value);
                    }
                    else
                    {
                        sbSql.Append(" and ");
                        sbSql.Append(item.Name);
                        sbSql.Append(item.GetQueryTypeString());
                        sbSql.Append("" + GetLikeStr(item));
                    }

                }
            }
        }
        public List<T> GetObjs<T>(String fields,List<Column> pams) where T : ObjBase
        {
            return this.GetObjs<T>(fields,pams,null);
        }

        public List<T> GetObjs<T>(List<Column> pams) where T : ObjBase
        {
            return this.GetObjs<T>(null , pams);
        }

        public List<T> GetObjs<T>(List<Column> pams, string orderby) where T : ObjBase
        {
            return this.GetObjs<T>(null, pams, orderby);
        }

        public List<T> GetObjs<T>(string fields,List<Column> pams, string orderby) where T : ObjBase
        {
            // The new T is used only to read its table name and columns.
            ObjBase obj = (ObjBase)Activator.CreateInstance(typeof(T));
            StringBuilder sbSql = BuildSelectWhereSB(obj,fields);
            BuildWhereSB(pams, sbSql);
            // orderby is appended as ' order by ' + orderby only when non-empty. The reader is
            // closed once the rows are converted.
            IDataReader dr = MyAction.ExecuteReader(sbSql.ToString()+(!string.IsNullOrEmpty(orderby)? " order by "+orderby :""), pams);
            List<T> rs = DBCommon.ConvertObjFromReader<T>(dr);
            dr.Close();
            return rs;
        }
        /// <summary>
        /// Unlike the generic overloads, this one compares every column with '=' whatever its
        /// QueryType, and writes each value as a placeholder, even for IsReplaceValue columns.
        /// </summary>
        public List<ObjBase> GetObjs(Type t, List<Column> pams)
        {
            ObjBase obj = (ObjBase)Activator.CreateInstance(t);
            StringBuilder sbSql = new StringBuilder("SELECT ");

            foreach (Column item in obj.Columns.Values)
            {
                sbSql.Append((item.Name));
                sbSql.Append(",");
            }
            sbSql = new StringBuilder(sbSql.ToString().TrimEnd(','));
            sbSql.Append(" FROM ");
            sbSql.Append(obj.TableName);
            sbSql.Append(" where 1=1 ");

            if (pams != null && pams.Count > 0)
            {
                foreach (Column item in pams)
                {
                    sbSql.Append(" and ");
                    sbSql.Append(item.Name);
                    sbSql.Append("=");
                    sbSql.Append(_varPre);
                    sbSql.Append(item.Name);
                }
            }
            // ConvertObjFromReader is called by reflection with t as its type argument, so the
            // list holds instances of t.
            IDataReader dr = MyAction.ExecuteReader(sbSql.ToString(), pams);
            //按传入的类型t创建对象
            List<ObjBase> rs = new List<ObjBase>((IEnumerable<ObjBase>)typeof(DBCommon).GetMethod("ConvertObjFromReader").MakeGenericMethod(t).Invoke(null, new object[] { dr }));
            dr.Close();
            return rs;
        }

        public int GetCount<T>(List<Column> pams) where T : ObjBase
        {
            ObjBase obj = (ObjBase)Activator.CreateInstance(typeof(T));
            StringBuilder sbSql = new StringBuilder("SELECT count(*) from ");
           
            sbSql.Append(obj.TableName);
            sbSql.Append(" where 1=1 ");

            // Every column gets its operator and a GetLikeStr placeholder; unlike BuildWhereSB, an
            // IsReplaceValue column is not written as a literal.
            if (pams != null && pams.Count > 0)
            {
                foreach (Column item in pams)
                {
                    sbSql.Append(" and ");
                    sbSql.Append(item.Name);
                    //处理操作符
                     sbSql.Append(item.GetQueryTypeString());
                    sbSql.Append("" + GetLikeStr(item));
                }
            }

            Object rs =  MyAction.ExecuteScalar(sbSql.ToString(),pams);
            // A null scalar is counted as 0.
            if (rs == null)
            {
                return 0;
            }
            return Convert.ToInt32(rs);
        }

        public List<T> GetObjs<T>(String orderby, String groupby
                , int pageIndex, int pageSize, List<Column> pams) where T : ObjBase
        {
            ObjBase obj = (ObjBase)Activator.CreateInstance(typeof(T));
            StringBuilder sbSelect = BuildSelectSB(obj,null);
           
            SqlMapper sqlMapper = new SqlMapper();
            sqlMapper.SelectFrom = sbSelect.ToString();
          
            StringBuilder sbWhere = new StringBuilder();
            BuildWhereSB(pams, sbWhere);

            // startIndex is 1-based: pageIndex 3 with pageSize 20 gives (3-1)*20+1 = 41.
            int startIndex = ((pageIndex - 1) * pageSize) + 1;
            sqlMapper.Where = sbWhere.ToString();
            sqlMapper.Order = orderby;
            sqlMapper.Group = groupby;
            PageInfo pageInfo = new PageInfo();
            pageInfo.StartIndex = startIndex;
            pageInfo.PageSize = pageSize;

            // SqlUtil.GetPageSql combines the select, where, order, group and page window for the
            // provider's DbTypeString.
            string pageSql = SqlUtil.GetPageSql(pageInfo, sqlMapper, _myAction.BaseAction.DbProvider.DbTypeString);

            IDataReader dr = MyAction.ExecuteReader(pageSql, pams);
            List<T> rs = DBCommon.ConvertObjFromReader<T>(dr);
            dr.Close();
            return rs;
        }

        /// <summary>
        /// 不能判断空值
        /// </summary>  
        public bool IsExists(ObjBase obj, List<Column> columns)
        {
            // 发回指定列中的值与指定值匹配的记录是否存在
            StringBuilder sbSql = new StringBuilder("select count(*) from ");
            sbSql.Append(obj.TableName);
            sbSql.Append(" where 1=1 ");

            MyAction.BaseAction.GetCommand().Parameters.Clear();

            IDataParameter p;
            // columns must not be null: each entry is ANDed as an equality and bound as a
            // parameter.
            foreach (Column item in columns)
            {
                sbSql.Append(" and ");
                sbSql.Append(item.Name);
                sbSql.Append("=");
                sbSql.Append(_varPre);
                sbSql.Append(item.Name);

                p = MyAction.BaseAction.CreateParameter();

                p.ParameterName = item.Name;
                p.DbType = item.GetDbType();
                p.Value = item.DbTypeValue();

                AddParam(p);
            }

            //加上这个条件的目的只做update
            foreach (KeyValuePair<String, Column> item in obj.Keys)
            {
                // Each key adds key <> value, so the row for obj itself is not counted. With two
                // keys, a row counts only if it differs on both.
                sbSql.Append(" and ");
                sbSql.Append(item.Key);
                sbSql.Append("<>");
                sbSql.Append(_varPre);
                sbSql.Append(item.Key);
                p = MyAction.BaseAction.CreateParameter();

                p.ParameterName = item.Key;
                p.DbType = item.Value.GetDbType();
                p.Value = item.Value.DbTypeValue();

                AddParam(p);
            }

            MyAction.BaseAction.GetCommand().CommandText = sbSql.ToString();

            // Runs on the shared command. A null result or a count of 0 gives false.
            Object result = MyAction.BaseAction.GetCommand().ExecuteScalar();
            if (result != null && Convert.ToInt32(result) >= 1)
            {
                return true;
            }
            return false;
        }

        public ModelPageInfo<T> GetPageObjs<T>(String orderby, String groupby
                , int pageIndex, int pageSize, List<Column> pams) where T : ObjBase
        {
            ModelPageInfo<T> line = new ModelPageInfo<T>();
            // Same 1-based start as GetObjs: pageIndex 2 with pageSize 10 gives 11.
            int startIndex = ((pageIndex - 1) * pageSize) + 1;
            line.StartIndex = startIndex;
            line.PageSize = pageSize;

             ObjBase  obj = (ObjBase)Activator.CreateInstance(typeof(T));
            StringBuilder sbSelect = BuildSelectSB(obj,null);

            SqlMapper sqlMapper = new SqlMapper();
            sqlMapper.SelectFrom = sbSelect.ToString();

            StringBuilder sbWhere = new StringBuilder();
            BuildWhereSB(pams, sbWhere);

         
            sqlMapper.Where = sbWhere.ToString();
            sqlMapper.Order = orderby;
            sqlMapper.Group = groupby;
            PageInfo pageInfo = new PageInfo();
            pageInfo.StartIndex = startIndex;
            pageInfo.PageSize = pageSize;

            string pageCountSql = SqlUtil.GetPageCountSql(pageInfo, sqlMapper, _myAction.BaseAction.DbProvider.DbTypeString);
            string pageSql = SqlUtil.GetPageSql(pageInfo, sqlMapper, _myAction.BaseAction.DbProvider.DbTypeString);

            int total = 0;
            // The count query runs first with the same pams; its first column, read with GetInt32,
            // becomes TotalCount, or 0 if no row comes back. This reader is closed before the page
            // reader opens.
            IDataReader countReader = MyAction.ExecuteReader(pageCountSql, pams);
            if (countReader.Read())
            {
                total = countReader.GetInt32(0);
            }
            countReader.Close();
            line.TotalCount = total;
            line.CurrentPage = pageIndex;
            // The page count rounds up: 45 rows with pageSize 20 gives ceiling(2.25) = 3. A
            // pageSize of 0 makes the decimal division throw DivideByZeroException.
            line.PageCount = (int)Math.Ceiling((decimal)(line.TotalCount) / (decimal)pageSize);
            IDataReader dr = MyAction.ExecuteReader(pageSql, pams);
            List<T> list = DBCommon.ConvertObjFromReader<T>(dr);
            line.ResultList = list;
            dr.Close();
            return line;
        }

        #endregion


    }
}
