/*
 * Builds paging SQL from the parts of a SqlMapper, one query for a page of rows and one for the
 * total count. The provider name picks the dialect: System.Data.SqlClient gets a ROW_NUMBER query,
 * while System.Data.SQLite and any other name get a LIMIT offset, count query. StartIndex is
 * 1-based.
 */
using System;
using End.DataCore.ModelBase;

namespace End.DataCore.Implements
{
    public class SqlUtil
    {
        /// <summary>
        /// SQLite and any unrecognized provider name, null included, fall through to the LIMIT
        /// form.
        /// </summary>
        public static string GetPageSql(PageInfo pageInfo, SqlMapper sqlMapper, string providerName)
        {
            switch (providerName)
            {
                case "System.Data.SQLite":
                    return BuildPageQueryForMysql(
                        sqlMapper, pageInfo.StartIndex, pageInfo.PageSize);
                case "System.Data.SqlClient":
                    return BuildPageQueryForSqlserver(
                        sqlMapper, pageInfo.StartIndex, pageInfo.PageSize);
                 default:
                    return BuildPageQueryForMysql(
                        sqlMapper, pageInfo.StartIndex, pageInfo.PageSize);
            }
        }
        /// <summary>
        /// StartIndex and PageSize are passed through, but the count builders do not use them,
        /// because a count covers every matching row.
        /// </summary>
        public static string GetPageCountSql(PageInfo pageInfo, SqlMapper sqlMapper, string providerName)
        {
            switch (providerName)
            {
                case "System.Data.SQLite":
                    return BuildPageCountForMysql(
                            sqlMapper, pageInfo.StartIndex, pageInfo.PageSize);
                case "System.Data.SqlClient":
                    return BuildPageCountForSqlserver(
                            sqlMapper, pageInfo.StartIndex, pageInfo.PageSize);
                default:
                    return BuildPageCountForMysql(
                        sqlMapper, pageInfo.StartIndex, pageInfo.PageSize);
            }
        }


        /// <summary>
        /// Concatenates SelectFrom, an optional where, group by and order by, and then appends a
        /// LIMIT offset, count clause.
        /// </summary>
        private static string BuildPageQueryForMysql(SqlMapper mapper, int startIndex, int pageSize)
        {
            string pageSql = mapper.SelectFrom;

            if (!string.IsNullOrEmpty(mapper.Where))
            {
                // The where 1=1 prefix lets Where be a run of conditions that each start with a
                // connector such as and. Where is pasted in as-is, so its text must already be
                // valid SQL.
                pageSql += " where 1=1 ";
                pageSql += mapper.Where;
            }
            pageSql += string.IsNullOrEmpty(mapper.Group) ? "" : " group by " + mapper.Group;
            pageSql += string.IsNullOrEmpty(mapper.Order) ? "" : " order by " + mapper.Order;

            // StartIndex is 1-based, so the offset is one less: startIndex 21 with pageSize 10
            // gives limit 20 , 10, which is rows 21 to 30.
            pageSql += " limit " + (startIndex - 1) + " , " + pageSize;

            // Newlines and tabs become spaces so that SQL taken from XML text fits on one line;
            // carriage returns are left as they are.
            return pageSql.Replace('\n', ' ').Replace('\t', ' ');
        }
        private static string BuildPageCountForMysql(SqlMapper mapper, int startIndex, int pageSize)
        {
            string pageSql = mapper.SelectFrom;

            if (!string.IsNullOrEmpty(mapper.Where))
            {
                pageSql += " where 1=1 ";
                pageSql += mapper.Where;
            }
            pageSql += string.IsNullOrEmpty(mapper.Group) ? "" : " group by " + mapper.Group;
            pageSql += string.IsNullOrEmpty(mapper.Order) ? "" : " order by " + mapper.Order;

            // Wraps the whole filtered and grouped query as a derived table, so with group by the
            // result is the number of groups, not of source rows.
            pageSql = "select count(*) from (" + pageSql + ") tmp";

            return pageSql.Replace('\n', ' ').Replace('\t', ' ');
        }

        private static string BuildPageQueryForSqlserver(SqlMapper mapper, int startIndex, int pageSize)
        {
            string pageSql = mapper.SelectFrom;

            if (!string.IsNullOrEmpty(mapper.Where))
            {
                pageSql += " where 1=1 ";
                pageSql += mapper.Where;
            }
            pageSql += string.IsNullOrEmpty(mapper.Group) ? "" : " group by " + mapper.Group;

            // ROW_NUMBER requires an ORDER BY, so (select null) stands in when Order is empty, and
            // ordering lives only in the over clause. For startIndex 21 and pageSize 10 the filter
            // is between 21 and 30, and each row also carries the rownum column.
            string SQLString = string.Format(@"select  *  from (
                                        select ROW_NUMBER() over({0})  as rownum,*
                                        from (
                                        {1}) tmp  ) as tmptmp where rownum between {2} and {3}", "order by " + (string.IsNullOrEmpty(mapper.Order) ? "(select null)" : mapper.Order), pageSql, startIndex, startIndex-1 + pageSize);

            return SQLString.Replace('\n', ' ').Replace('\t', ' ');
        }
        /// <summary>
        /// Leaves Order out, because SQL Server rejects ORDER BY inside a derived table without
        /// TOP, and ordering cannot change a count.
        /// </summary>
        public static string BuildPageCountForSqlserver(SqlMapper mapper, int startIndex, int pageSize)
        {
            string pageSql = mapper.SelectFrom;

            if (!string.IsNullOrEmpty(mapper.Where))
            {
                pageSql += " where 1=1 ";
                pageSql += mapper.Where;
            }
            pageSql += string.IsNullOrEmpty(mapper.Group) ? "" : " group by " + mapper.Group;

            string SQLString = "select count(*) from (" + pageSql + ") tmp";

            return SQLString.Replace('\n', ' ').Replace('\t', ' ');
        }
    }
}
