/*
 * Holds one connection, one cached command and at most one transaction for a unit of work,
 * creating the connection lazily from the provider's factory and connection string. GetCommand and
 * GetConnection open the connection on demand, and GetCommand attaches the current transaction, so
 * statements run after BeginTransaction join it and those after it ends run alone. Commit and RollBack end the transaction, raise
 * their event and close the connection, which the next use reopens.
 */
using System;
using System.Data;
using End.DataCore.ModelBase;
using End.DataCore.Implements;

namespace End.DataCore.Implements
{
    /// <summary>
    /// 基础的执行类
    /// </summary>
    public class MyDbBaseAction : IDbBaseAction
    {

        protected IDbProvider _dbProvider = null;
        protected IDbConnection _connection = null;
        protected IDbTransaction _transaction = null;
        protected IDbCommand _command = null;
        public MyDbBaseAction()
        {
        }
        public IDbProvider DbProvider
        {
            get
            {
                return _dbProvider;
            }
            set
            {
                _dbProvider = value;
            }
        }
        /// <summary>
        /// 打开数据库连接
        /// 
        /// </summary>
        public void Open()
        {
            //连接已经创建，但连接已经关闭的情况下才会重新进行连接
            if (_connection != null && _connection.State != ConnectionState.Open)
            {
                _connection.Open();
            }
            //连接为创建，重新创建一个连接，初始化连接，并打开该连接
            else if (_connection == null)
            {
                // Only a missing connection is created here; an existing closed one is reopened
                // above as the same object, so the command created from it stays usable.
                _connection = DbProvider.GetProviderFactory().CreateConnection();
                _connection.ConnectionString = DbProvider.DbConnectString;
                _connection.Open();
            }

        }
        /// <summary>
        /// 关闭数据库连接
        /// 
        /// </summary>
        public void Close()
        {
            //此种方式是强制性将连接关闭
            if (_connection != null &&  _connection.State != ConnectionState.Closed)
			{
				_connection.Close();
			}
        }
        #region 事务执行
        /// <summary>
        /// 开始一个新的事务
        /// 
        /// </summary>
        public void BeginTransaction()
        {
            // Open runs first so BeginTransaction always has an open connection; the begin event
            // fires with null EventArgs.
            Open();
            _transaction = _connection.BeginTransaction();
            if (EBeginTx != null)
            {
                EBeginTx(this, null);
            }
        }
        /// <summary>
        /// 
        /// 事物提交
        /// </summary>
        public void Commit()
        {
            // Close runs whether or not a transaction was active; the event fires only after a
            // real commit, and clearing _transaction stops GetCommand from attaching it again.
            if (_transaction != null)
            {
                _transaction.Commit();
                _transaction = null;
                if (ECommit != null)
                {
                    ECommit(this, null);
                }
            }
            Close();
        }
        /// <summary>
        /// 事物回滚
        /// </summary>
        public void RollBack()
        {
            // Mirrors Commit: the event fires only after a real rollback, and the connection is
            // closed in every case.
            if (_transaction != null)
            {
                _transaction.Rollback();
                _transaction = null;
                if (ERollBack != null)
                {
                    ERollBack(this, null);
                }
            }
            Close();
        }
        /// <summary>
        /// 获得事物对象
        /// </summary>
        /// <returns></returns>
        public IDbTransaction GetTransaction()
        {
            return _transaction;
        }
        #endregion
        /// <summary>
        /// 对外提供链接，由于需要使用事务过程中使用链接对象
        /// </summary>
        /// <returns></returns>
        public IDbConnection GetConnection()
        {
            Open();
            return _connection;
        }
        /// <summary>
        /// 获得命令动作
        /// 
        /// </summary>
        /// <returns></returns>
        public IDbCommand GetCommand()
        {
            //打开数据库连接
            if (_connection == null || _connection.State != ConnectionState.Open) Open();
            //此处的动作类是和Connection一一对应的
            if (_command == null)
            {
                // One command is created for the connection and reused for every statement. The
                // transaction is set again on each call so that commands issued after
                // BeginTransaction join it, and those after Commit or RollBack run without it.
                _command = _connection.CreateCommand();
            }
            //向命令中附属当前事物，事物结束后为空
            _command.Transaction = _transaction;
            return _command;
        }
        /// <summary>
        /// 创建查询对应的参数
        /// </summary>
        /// <returns></returns>
        public IDbDataParameter CreateParameter()
        {
            // Parameters come from the same provider factory as the connection, so their type
            // matches the command they are added to.
            return DbProvider.GetProviderFactory().CreateParameter();
        }
        #region 事务执行事件
        public event EventHandler ECommit;
        public event EventHandler ERollBack;
        public event EventHandler EBeginTx;
        #endregion
    }

}
