/*
 * Runs statements looked up by ID in an ISqlMapping instead of raw SQL. Each override treats the
 * text it is given as a SqlID, writes IsReplaceValue columns straight into the mapper's text,
 * turns line breaks and tabs into spaces, and hands the result to the MyDbAction base. SqlMapping
 * must be set before any call, and an unknown SqlID throws ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using End.DataCore.ModelBase;
using End.DataCore.Interfaces;
using End.DataCore.Log;

namespace End.DataCore.Implements
{
    public class MySqlMapAction : MyDbAction, ISqlMapAction
    {
        private ILog _logger = LogManager.GetTinyLogger("MySqlMapAction");

        private ISqlMapping _sqlmapping;

        public ISqlMapping SqlMapping
        {
            get { return _sqlmapping; }
            set { _sqlmapping = value; }
        }
        /// <summary>
        /// 取SqlID对应的SqlMapper，找不到时抛出带SqlID的异常
        /// </summary>
        private SqlMapper GetSqlMapper(string sqlID, List<Column> parms)
        {
            SqlMapper mapper = _sqlmapping.GetSqlMapper(sqlID, parms);
            // The exception message carries the SqlID, so a failed lookup is traced to its ID.
            if (mapper == null) throw new ArgumentException("找不到指定SqlID:" + sqlID);
            return mapper;
        }
        private String FilterChar(String sql)
        {
            // Each CR, LF and tab becomes one space, so a CRLF turns into two spaces.
            sql = sql.Replace("\r", " ").Replace("\n"," ").Replace("\t", " ");
            return sql;
        }
        public override int ExecuteNonQuery(string sql)
        {
            return ExecuteNonQuery(sql,null);
        }
        public override int ExecuteNonQuery(string sql,List<Column> parms)
        {
            int rows = 0;

            SqlMapper mapper = GetSqlMapper(sql,parms);
            ProcessSqlMapper(mapper,parms);

            string sqlStr = this.FilterChar(mapper.ToString());
            // GetSqlMapper has already thrown for an unknown ID, so this logs only when the mapper
            // renders as empty text, and the statement is still passed to the base.
            if (string.IsNullOrEmpty(sqlStr))
            {
                _logger.Error("找不到指定SqlID:"+sql);
            }
            rows = base.ExecuteNonQuery(sqlStr, parms);
            mapper = null;
            return rows;
        }

        public override DataTable ExecuteQuery(string sql)
        {
            return ExecuteQuery(sql,null);
        }

        private SqlMapper ProcessSqlMapper(SqlMapper mapper,List<Column> parms)
        {
            if (parms == null)
            {
                return mapper;
            }
            foreach (Column item in parms)
            {
                if (item.IsReplaceValue)
                {
                    mapper.SelectFrom = mapper.SelectFrom.Replace(DBCommon.GetParamPre(_baseAction.DbProvider.DbTypeString)+item.Name, item.Value.ToString());
                    mapper.Where = mapper.Where.Replace(DBCommon.GetParamPre(_baseAction.DbProvider.DbTypeString) + item.Name, item.Value.ToString());
                    if (!string.IsNullOrEmpty(mapper.Order))
                    {
                        mapper.Order = mapper.Order.Replace(DBCommon.GetParamPre(_baseAction.DbProvider.DbTypeString) + item.Name, item.Value.ToString());
                    }
                }
            }
            return mapper;
        }

        public override DataTable ExecuteQuery(string sql, List<Column> parms)
        {
            SqlMapper mapper = GetSqlMapper(sql,parms);
            ProcessSqlMapper(mapper,parms);
            string sqlStr = this.FilterChar(mapper.ToString());

            return base.ExecuteQuery(sqlStr, parms);
        }

        public override PageInfo PageQuery(SqlMapper sqlMapper, int pageIndex, int pageSize, List<Column> parms)
        {
            SqlMapper mapper = GetSqlMapper(sqlMapper.SqlId,parms);
            // A caller-supplied order replaces the mapped one, and a whitespace-only order counts
            // as absent. The replacement happens before substitution, so placeholders in it are
            // filled too.
            if (!string.IsNullOrEmpty(sqlMapper.Order) && sqlMapper.Order.Trim() != "")
            {
                mapper.Order = sqlMapper.Order;
            }
            ProcessSqlMapper(mapper,parms);

            return base.PageQuery(mapper,pageIndex,pageSize,parms);
        }

        public override PageInfo PageQueryWithoutTotalCount(SqlMapper sqlMapper, int pageIndex, int pageSize, List<Column> parms)
        {
            SqlMapper mapper = GetSqlMapper(sqlMapper.SqlId, parms);
            if (!string.IsNullOrEmpty(sqlMapper.Order) && sqlMapper.Order.Trim() != "")
            {
                mapper.Order = sqlMapper.Order;
            }
            ProcessSqlMapper(mapper, parms);

            return base.PageQueryWithoutTotalCount(mapper, pageIndex, pageSize, parms);
        }

        public PageInfo PageQuery(String sqlID, int pageIndex, int pageSize,List<Column> parms)
        {
            // Unlike the SqlMapper overload, this takes the mapped order as is.
            SqlMapper mapper = GetSqlMapper(sqlID,parms);
            ProcessSqlMapper(mapper,parms);

            return base.PageQuery(mapper,pageIndex,pageSize,parms);
        }
    }
}
