using System;
using System.Collections.Generic;
using System.Data;
using End.DataCore.ModelBase;

namespace End.DataCore
{
    public interface IDbAction : IDisposable
    {
        /// <summary>
        /// 基本数据库操作
        /// </summary>
        IDbBaseAction BaseAction
        {
            get;
            set;
        }
        /// <summary>
        /// 模型数据库操作
        /// </summary>
        IModelAction ModelAction
        {
            get;
            set;
        }
        /// <summary>
        /// 映像数据库操作
        /// </summary>
        ISqlMapAction SqlMapAction
        {
            get;
            set;
        }

        /// <summary>
        /// 获取自动增加列
        /// </summary>
        /// <param name="seq"></param>
        /// <returns></returns>
        int GetCurrentID(string seq);
        /// <summary>
        /// 执行一个SQL 语句返回数据集合
        /// </summary>
        /// <param name="sql">SQL 语句</param>
        /// <param name="parms">参数数组</param>
        /// <returns></returns>
        DataSet ExecuteQueryDataSet(string sql, List<Column> parms);
        /// <summary>
        /// 执行一个SQL 语句返回数据集合
        /// </summary>
        /// <param name="sql">SQL 语句</param>
        /// <param name="parms">参数数组</param>
        /// <returns></returns>
        DataTable ExecuteQuery(string sql, List<Column> parms);
        /// <summary>
        /// 执行一个SQL 语句返回数据集合
        /// </summary>
        /// <param name="sql">SQL 语句</param>
        /// <returns></returns>
        DataTable ExecuteQuery(string sql);
        /// <summary>
        /// 执行一个SQL 语句返回影响的行数
        /// </summary>
        /// <param name="sql">SQL 语句</param>
        /// <param name="parms">参数数组</param>
        /// <returns></returns>
        int ExecuteNonQuery(string sql, List<Column> parms);
        /// <summary>
        /// 执行一个SQL 语句返回影响的行数
        /// </summary>
        /// <param name="sql">SQL 语句</param>
        /// <returns></returns>
        int ExecuteNonQuery(string sql);
        /// <summary>
        /// 执行一个SQL 语句返回影响的行数
        /// </summary>
        /// <param name="sql">SQL 语句</param>
        /// <param name="parms">参数数组</param>
        /// <returns></returns>
        object ExecuteScalar(string sql, List<Column> parms);
        /// <summary>
        /// 执行一个SQL 语句返回影响的行数
        /// </summary>
        /// <param name="sql">SQL 语句</param>
        /// <returns></returns>
        object ExecuteScalar(string sql);
        /// <summary>
        /// 执行一个SQL 语句返回DataSet
        /// </summary>
        /// <param name="sql">SQL 语句</param>
        /// <param name="parms">参数数组</param>
        /// <returns></returns>
        IDataAdapter ExecuteAdapter(string sql, List<Column> parms);

        /// <summary>
        /// 执行一个SQL 语句返回DataSet
        /// </summary>
        /// <param name="sql">SQL 语句</param>
        /// <param name="parms">参数数组</param>
        /// <returns></returns>
        IDataReader ExecuteReader(string sql, List<Column> parms);
        /// <summary>
        /// 分页 自动计算总数
        /// </summary>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">大小</param>
        /// <param name="parms">参数(exist 代表是EXCEPT  TOP 代表TOP ，AFTER_FIELD AFTER_ORDER分页语句分行语句分句)</param>
        /// <returns></returns>
        PageInfo PageQuery(SqlMapper sqlMapper, int pageIndex, int pageSize, List<Column> parms);
        PageInfo PageQueryWithoutTotalCount(SqlMapper sqlMapper, int pageIndex, int pageSize, List<Column> parms);
                                                                   
    }
}
