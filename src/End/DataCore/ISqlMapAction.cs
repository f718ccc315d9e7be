using System.Collections.Generic;
using System.Data;
using End.DataCore.ModelBase;
using End.DataCore.Interfaces;

namespace End.DataCore
{
    public interface ISqlMapAction
    {
        IDbBaseAction BaseAction { get; set; }
        ISqlMapping SqlMapping { get; set; }
        /// <summary>
        /// 执行XML 配置的SQL
        /// </summary>
        /// <param name="sqlID"></param>
        /// <param name="parms"></param>
        /// <returns></returns>
        DataTable ExecuteQuery(string sql, List<Column> parms);
        /// <summary>
        /// 执行XML 配置的SQL
        /// </summary>
        /// <param name="sqlID"></param>
        /// <param name="parms"></param>
        /// <returns></returns>
        DataTable ExecuteQuery(string sql);
        /// <summary>
        /// 执行XML 配置的SQL
        /// </summary>
        /// <param name="sqlID"></param>
        /// <param name="parms"></param>
        /// <returns></returns>
        int ExecuteNonQuery(string sql, List<Column> parms);
        /// <summary>
        /// 执行XML 配置的SQL
        /// </summary>
        /// <param name="sqlID"></param>
        /// <param name="parms"></param>
        /// <returns></returns>
        int ExecuteNonQuery(string sql);
        PageInfo PageQuery(string sqlID, int pageIndex, int pageSize, List<Column> parms);
        PageInfo PageQuery(SqlMapper sqlMapper, int pageIndex, int pageSize, List<Column> parms);
        PageInfo PageQueryWithoutTotalCount(SqlMapper sqlMapper, int pageIndex, int pageSize, List<Column> parms);
    }
}
