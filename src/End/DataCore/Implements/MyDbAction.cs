/*
 * Runs SQL against whatever database the assigned IDbBaseAction connects to. Every query, update,
 * scalar lookup, reader and page query reuses the one command that BaseAction.GetCommand returns.
 * Each call therefore sets CommandText first and then lets SetParameters clear the old parameters,
 * rewrite placeholder names in that text and bind the new ones. DataSet queries go through a
 * provider-made data adapter whose select command is that same shared command. When Util.ShowSql
 * is on, statements and parameter values are traced; the main query paths log failures and rethrow
 * them unchanged.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using End.DataCore.ModelBase;
using End.DataCore.Log;

namespace End.DataCore.Implements
{
    /// <summary>
    /// oracle 执行的动作 
    /// 说明：需要向数据库中发出的SQL语句可以调用该类中的方法即可
    /// 
    /// </summary>
	public class MyDbAction : IDbAction, IDisposable
	{
        ILog _logger = LogManager.GetTinyLogger("End.DataCore.Implements.MyDbAction");
		protected IDbBaseAction _baseAction = null;
		protected IModelAction  _modelAction = null;
        private ISqlMapAction  _sqlMapAction = null;
        #region 事务事件日志
        /// <summary>
        /// Handlers that the BaseAction setter hooks onto the base action's transaction events;
        /// each only writes a log line tagged with this instance's hash code, so lines from one
        /// action can be told apart.
        /// </summary>
        void BaseAction_EBeginTx(object sender, EventArgs e)
        {
            _logger.Info("【sql@" + this.GetHashCode() + "】 开启事务");
        }
        void BaseAction_ERollBack(object sender, EventArgs e)
        {
            _logger.Info("【sql@" + this.GetHashCode() + "】 回滚事务");
        }
        void BaseAction_ECommit(object sender, EventArgs e)
        {
            _logger.Info("【sql@" + this.GetHashCode() + "】 提交事务");
        }
        #endregion
        /// <summary>
        /// Each read points the model action back at this instance, so _modelAction must be
        /// assigned before the first read or the getter throws NullReferenceException.
        /// </summary>
        public IModelAction ModelAction
        {
            get
            {
                _modelAction.MyAction = this;
                return _modelAction;
            }
            set
            {
                _modelAction = value;
            }
        }
        public ISqlMapAction SqlMapAction
        {
            get
            {
                return _sqlMapAction;
            }
            set
            {
                _sqlMapAction = value;
            }
        }
        /// <summary>
        /// Writes the text to the log, tagged with this instance's hash code, and to the console
        /// with the current local time; callers check Util.ShowSql before calling.
        /// </summary>
        private void ShowSql(string sql)
        {
            _logger.Info("【sql@" + this.GetHashCode() + "】:" + sql);
            System.Console.WriteLine(string.Format("[{0}] {1}", System.DateTime.Now.ToString() ,sql));
        }
        public int GetCurrentID(string seq)
        {
            string sql = "select @@IDENTITY as ID";
            if (!string.IsNullOrEmpty(seq))
            {
                sql = "SELECT " + seq + ".CURRVAL FROM DUAL";
            }

            if (string.Compare(this.BaseAction.DbProvider.DbTypeString, DBCommon.DBTYPE_SQLITE, true) == 0)
            {
                sql = "select last_insert_rowid()";
            }

            //清掉上一条语句留下的参数
            this.BaseAction.GetCommand().Parameters.Clear();
            this.BaseAction.GetCommand().CommandText = sql;
            if (Util.ShowSql.Value)
            {
                ShowSql(sql);
            }
            object pk = this.BaseAction.GetCommand().ExecuteScalar();
            int maxInt = 0;
            if (pk != null && pk != Convert.DBNull)
            {
                maxInt = Convert.ToInt32(pk);
            }
            return maxInt;             
        }
        /// <summary>
        /// 设置数据访问的基础动作类
        /// 
        /// </summary>
        /// 基础数据访问动作类：提供数据库链接，事务创建，提交，回滚关闭等功能
        public IDbBaseAction BaseAction
		{
			get
			{
				return _baseAction;
			}
			// Assigning a base action also points an already assigned model action back at this
			// instance; the value must not be null, since the event wiring below dereferences it.
			set
			{
				_baseAction =  value;
                if (this._modelAction != null)
                {
                    this._modelAction.MyAction = this;
                }
                // Removing each handler before adding it keeps it attached once, so assigning the
                // same base action twice does not log every transaction event twice.
                _baseAction.EBeginTx -= new EventHandler(BaseAction_EBeginTx);
                _baseAction.ECommit -= new EventHandler(BaseAction_ECommit);
                _baseAction.ERollBack -= new EventHandler(BaseAction_ERollBack);
                _baseAction.EBeginTx += new EventHandler(BaseAction_EBeginTx);
                _baseAction.ECommit += new EventHandler(BaseAction_ECommit);
                _baseAction.ERollBack += new EventHandler(BaseAction_ERollBack);
			}
		}
        #region 执行解析的方法
        #region ExecuteQueryDataSet
        /// <summary>
        /// 这个方法适用于查询数据在多个智能表上的情况
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parms"></param>
        /// <returns></returns>
        public virtual DataSet ExecuteQueryDataSet(string sql, List<Column> parms)
        {
            // Fills a DataSet through ExecuteAdapter, so a batch returning several result sets
            // yields one table per set. Any failure, including one while building the adapter, is
            // logged with the SQL and rethrown with its original stack.
            DataSet ds = new DataSet();
            try
            {
                IDataAdapter adapter = ExecuteAdapter(sql,parms);
                adapter.Fill(ds);
            }
            catch (Exception ex)
            {
                this._logger.Error("SQL执行失败！:" + sql + " 错误信息：" + ex.Message);
                throw;
            }
            return ds;
        }
        #endregion

		#region ExecuteQuery
        /// <summary>
        /// 通过SQL执行查询操作
        /// </summary>
        /// <param name="sql">查询SQL，可以包括参数</param>
        /// <param name="parms">参数列表</param>
        /// <returns></returns>
		public virtual DataTable ExecuteQuery(string sql,List<Column> parms)
		{
            // Returns only the first table; a statement that produces no result set leaves the
            // DataSet without tables, and indexing it throws.
            return ExecuteQueryDataSet(sql,parms).Tables[0];
		}
        #endregion
		#region ExecuteNoQuery
        /// <summary>
        /// 通过SQL执行非查询动作，一般为插入，删除，修改 和存储过程调用
        /// </summary>
        /// <param name="sql">执行SQL，可以包括参数</param>
        /// <param name="parms">参数</param>
        /// <returns></returns>

		public virtual int ExecuteNonQuery(string sql,List<Column> parms)
		{
            // CommandText is assigned before SetParameters because that method rewrites
            // placeholder names inside the text. Returns the affected row count, which MyID uses
            // to tell an updated counter row from a missing one.
            int res = 0;
             this.BaseAction.GetCommand().CommandText = sql;
            if (Util.ShowSql.Value)
            {
                ShowSql(sql);
            }
            try
            {
                SetParameters(this.BaseAction.GetCommand(), parms);
                res =  this.BaseAction.GetCommand().ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                this._logger.Error("SQL执行失败!" + sql + " 错误信息：" + ex.Message);
                throw;
            }
            return res;
        }
        #endregion
		#region ExecuteScalar

        /// <summary>
        /// 执行的SQL返回的结果仅仅会返回第一行的第一列,此方法调用的Command不能设置sql,必须通过参数的方式
        /// 设置执行的sql
        /// </summary>
        /// <param name="sql">执行的SQL</param>
        /// <param name="parms">参数</param>
        /// <returns></returns>
		public virtual object ExecuteScalar(string sql,List<Column> parms)
		{
             // Unlike the other execute methods, the SQL text is not traced and a failure is
             // neither caught nor logged. Returns the first column of the first row, or null when
             // there are no rows.
             this.BaseAction.GetCommand().CommandText = sql;
             SetParameters(this.BaseAction.GetCommand(), parms);
            return this.BaseAction.GetCommand().ExecuteScalar();
		}
        #endregion
        #region ExecuteAdapter
        /// <summary>
        /// 根据SQL返回一个适配器（查询）
        /// </summary>
        /// <param name="sql">查询SQL</param>
        /// <returns></returns>
        public virtual IDataAdapter ExecuteAdapter(string sql,List<Column> parms)
        {
            // Builds the query but does not run it. The select command is the shared command from
            // GetCommand, which already carries any open transaction, and GetConnection opens the
            // connection if needed. Another call made before Fill would replace this SQL and its
            // parameters.
            if (Util.ShowSql.Value)
            {
                ShowSql(sql);
            }
            IDbDataAdapter adapter = this.BaseAction.DbProvider.GetProviderFactory().CreateDataAdapter();
            adapter.SelectCommand = this.BaseAction.GetCommand();
            adapter.SelectCommand.CommandText = sql;
            adapter.SelectCommand.Connection = this.BaseAction.GetConnection();
            SetParameters(adapter.SelectCommand, parms);
            return adapter;
        }
        #endregion
        #region ExecuteReader
        /// <summary>
        /// 根据SQL返回一个数据读取器
        /// </summary>
        /// <param name="sql">sql</param>
        /// <param name="parms">参数</param>
        /// <returns></returns>
        public virtual IDataReader ExecuteReader(string sql,List<Column> parms)
        {
            // The caller owns the returned reader and should close it before the next statement,
            // since the command and its connection are shared with every other method here.
            if (Util.ShowSql.Value)
            {
                ShowSql(sql);
            }
            this.BaseAction.GetCommand().CommandText = sql;
            SetParameters(this.BaseAction.GetCommand(), parms);
            return this.BaseAction.GetCommand().ExecuteReader();
        }
        #endregion
        #region SetParameters
        /// <summary>
        /// 设置SQL参数
        /// </summary>
        /// <param name="cmd">要设置的数据库命令</param>
        /// <param name="parms">参数</param>
        protected virtual void SetParameters(IDbCommand cmd, Dictionary<string, Column> parms)
        {
            //Oracle参数必须按照顺序添加到集合中
            cmd.Parameters.Clear();
            // Parameters are cleared first because the command is shared, so values from the
            // previous statement are not sent with this one. Unlike the list overload, this one
            // binds every column, including those marked IsReplaceValue, and always uses Add.
            if (parms != null && parms.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                foreach (Column column in parms.Values)
                {
                    //设置参数名
                    //根据处理类型将相关的字符替换
                    //Oralce 类型 (:isExists) --> (@isExists)
                    //SQLite类型(:) -->(@) 
                    if (!string.IsNullOrEmpty(column.ReplaceParmName))
                    {
                        cmd.CommandText = cmd.CommandText.Replace(column.ReplaceParmName, DBCommon.GetParamPre(this.BaseAction.DbProvider.DbTypeString) + column.Name);
                    }
                    IDataParameter dataParameter = this.BaseAction.CreateParameter();
                    dataParameter.ParameterName = column.Name;
                    dataParameter.DbType = column.GetDbType();
                    dataParameter.Value = column.DbTypeValue();
                    cmd.Parameters.Add(dataParameter);
                    if (Util.ShowSql.Value)
                    {
                        sb.Append("{Name:");
                        sb.Append(column.Name);
                        sb.Append(",Value:");
                        sb.Append(column.Value);
                        sb.Append("(" + (column.Value == null ? "null" : column.Value.GetType().ToString()) + ")");
                        sb.Append("};");
                    }
                }
                if (Util.ShowSql.Value)
                {
                    ShowSql("Parameters[" + sb.ToString() + "]");
                }

            }
        }
        protected virtual void SetParameters(IDbCommand cmd, List<Column> parms)
        {
            //Oracle参数必须按照顺序添加到集合中
            cmd.Parameters.Clear();
            if (parms != null && parms.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                foreach (Column column in parms)
                {
                    //设置参数名
                    //根据处理类型将相关的字符替换
                    //Oralce 类型 (:isExists) --> (@isExists)
                    //SQLite类型(:) -->(@) 
                    if (column.IsReplaceValue) continue;
                    if (!string.IsNullOrEmpty(column.ReplaceParmName))
                    {
                        cmd.CommandText = cmd.CommandText.Replace(column.ReplaceParmName, DBCommon.GetParamPre(this.BaseAction.DbProvider.DbTypeString) + column.Name);
                    }
                    IDataParameter dataParameter = this.BaseAction.CreateParameter();
                    dataParameter.ParameterName = column.Name;
                    dataParameter.DbType = column.GetDbType();
                    dataParameter.Value = column.DbTypeValue();
                    // A later column with the same name replaces the earlier parameter instead of
                    // adding a duplicate, so the last value listed wins.
                    if (cmd.Parameters.Contains(dataParameter.ParameterName))
                    {
                        cmd.Parameters[dataParameter.ParameterName] = dataParameter; 
                    }
                    else
                    {
                        cmd.Parameters.Add(dataParameter);
                    }
                    if (Util.ShowSql.Value)
                    {
                        sb.Append("{Name:");
                        sb.Append(column.Name);
                        sb.Append(",Value:");
                        sb.Append(column.Value);
                        sb.Append("(" + (column.Value == null ? "null" : column.Value.GetType().ToString()) + ")");
                        sb.Append("};");
                    }
                }
                if (Util.ShowSql.Value)
                {
                    ShowSql("Parameters[" + sb.ToString() + "]");
                }

            }
        }
        #endregion
		#endregion        
		#region PageQuery

        /// <summary>
        /// Runs two statements on the shared command: a count query, then the page query, both
        /// built by SqlUtil from the mapper and the provider type string. The start index is
        /// 1-based, so page 3 of size 20 gives (3-1)*20+1 = 41. PageInfo already carries StartIndex
        /// and PageSize when it is handed to SqlUtil.
        /// </summary>
        public virtual PageInfo PageQuery(SqlMapper sqlMapper, int pageIndex, int pageSize, List<Column> parms)
        {
            string sql = "";
            //设置起始索引
            int startIndex = (pageIndex-1)* pageSize+1;
            PageInfo pageInfo = new PageInfo();
            pageInfo.StartIndex = startIndex;
            pageInfo.PageSize = pageSize;
            try
            {
                //首先查询相关的总记录数
                sql = SqlUtil.GetPageCountSql(pageInfo, sqlMapper, _baseAction.DbProvider.DbTypeString);                
                sql = sql.Replace("\\r", " ").Replace("@\n", " ");
                if (Util.ShowSql.Value)
                {
                    ShowSql(sql);
                }
                IDbCommand cmd = this.BaseAction.GetCommand();
                cmd.CommandText = sql;
                SetParameters(cmd, parms);
                int totalCount = 0;
                // The count is read with GetInt32 from the first row, so the count query must
                // return a 32-bit integer; no rows leaves the total at 0. The reader is closed
                // before the same command runs the page query.
                using (IDataReader dataReader = cmd.ExecuteReader())
                {
                    if (dataReader.Read())
                    {
                        totalCount = dataReader.GetInt32(0);
                    }
                }
                //然后查询相关的页记录
                sql = SqlUtil.GetPageSql(pageInfo, sqlMapper, _baseAction.DbProvider.DbTypeString);                
                sql = sql.Replace("\\r", " ").Replace("@\n", " ");

                if (Util.ShowSql.Value)
                {
                    ShowSql(sql);
                }
                //设置记录数
                pageInfo.TotalCount =totalCount;
                pageInfo.StartIndex = startIndex;
                pageInfo.CurrentPage = pageIndex;
                pageInfo.PageSize = pageSize;
                // PageCount rounds up: 45 rows at 20 per page gives ceiling(2.25) = 3, and zero
                // rows gives 0. A pageSize of 0 throws DivideByZeroException.
                pageInfo.PageCount = (int)Math.Ceiling((decimal)pageInfo.TotalCount / (decimal)pageSize);
                IDbDataAdapter dataAdapter = this.BaseAction.DbProvider.GetProviderFactory().CreateDataAdapter();
                cmd.CommandText = sql;
                cmd.Connection = this.BaseAction.GetConnection();
                // Parameters are bound again because SetParameters cleared them for the count
                // query and must rewrite placeholders in the new page SQL.
                SetParameters(cmd, parms);

                dataAdapter.SelectCommand = cmd;
                DataSet ds = new DataSet();
                dataAdapter.Fill(ds);
                pageInfo.ResultTable = ds.Tables[0];
                pageInfo.QueryCount = pageInfo.ResultTable.Rows.Count;

            }
            catch (Exception ex)
            {
                this._logger.Error("分页查询出错！ " + sql + " 错误信息：" + ex.Message);
                throw;
            }
            return pageInfo;
        }
        /// <summary>
        /// Same as PageQuery without the count statement, so TotalCount is not read from the
        /// database. Because the SQL is built outside the try block, failures there propagate
        /// without being logged.
        /// </summary>
        public virtual PageInfo PageQueryWithoutTotalCount(SqlMapper sqlMapper, int pageIndex, int pageSize, List<Column> parms)
        {
            int startIndex = (pageIndex - 1) * pageSize + 1;
            string sql = "";
            PageInfo pageInfo = new PageInfo();
            pageInfo.StartIndex = startIndex;
            pageInfo.PageSize = pageSize;
            IDbCommand cmd = this.BaseAction.GetCommand();
           
            sql = SqlUtil.GetPageSql(pageInfo, sqlMapper, _baseAction.DbProvider.DbTypeString);
            sql = sql.Replace("\\r", " ").Replace("@\n", " ");
            if (Util.ShowSql.Value)
            {
                ShowSql(sql);
            }
            //设置记录数
            pageInfo.StartIndex = startIndex;
            pageInfo.CurrentPage = pageIndex;
            pageInfo.PageSize = pageSize;
            pageInfo.PageCount = (int)Math.Ceiling((decimal)pageInfo.TotalCount / (decimal)pageSize);
            try {
                IDbDataAdapter dataAdapter = this.BaseAction.DbProvider.GetProviderFactory().CreateDataAdapter();
                cmd.CommandText = sql;
                cmd.Connection = this.BaseAction.GetConnection();
                SetParameters(cmd, parms);

                dataAdapter.SelectCommand = cmd;
                DataSet ds = new DataSet();
                dataAdapter.Fill(ds);
                pageInfo.ResultTable = ds.Tables[0];
                pageInfo.QueryCount = pageInfo.ResultTable.Rows.Count;

            }
            catch (Exception ex)
            {
                this._logger.Error("分页查询出错!" + sql + " 错误信息:" + ex.Message);
                throw;
            }
            return pageInfo;
        }

        #endregion
        /// <summary>
        /// Closes the base action's connection and swallows any exception, so Dispose does not
        /// throw from here; an open transaction is neither committed nor rolled back first.
        /// </summary>
        public void Dispose()
        {
            try
            {
                this.BaseAction.Close();
                
            }
            catch{
            }
        }

        #region 简易执行图
        /// <summary>
        /// 简易创建DataTable
        /// 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public virtual DataTable ExecuteQuery(string sql)
        {
            // The convenience overloads pass a null list, so SetParameters only clears the shared
            // command's old parameters.
            return ExecuteQuery(sql, null);
        }
        /// <summary>
        /// 简易执行
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public virtual int ExecuteNonQuery(string sql)
        {
            return ExecuteNonQuery(sql, null);
        }
        /// <summary>
        /// 简易的执行单值查询，执行SQL返回的结果取第一行第一列的值
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public virtual object ExecuteScalar(string sql)
        {
            return ExecuteScalar(sql, null);
        }

        #endregion
    }
}
