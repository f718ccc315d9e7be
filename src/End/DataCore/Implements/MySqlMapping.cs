/*
 * Resolves SQL templates by id, first from the SQL-mapping cache and otherwise from the configured
 * reader, and builds a per-call WHERE from them. GetSqlMapper returns a clone, so the cached
 * template is never altered. The overload with parameters then walks the template's SqlConditions
 * in order, evaluates each against the parameter values through GetWhere and the typed comparers,
 * and appends every matching OutSql to the clone's Where. Missing mappings are logged as errors
 * and returned as null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using End.DataCore.Interfaces;
using End.DataCore.ModelBase;
using End.DataCore.Caches;
using End.DataCore.Log;
namespace End.DataCore.Implements
{
    /// <summary>
    /// ISqlMapping 的实现类
    /// </summary>
    public class MySqlMapping:ISqlMapping
    {
        private ISqlMappingReader _sqlMappingReader;

        /// <summary>
        ///sqlMapper读取源
        /// </summary>
        public ISqlMappingReader SqlMappingReader
        {
            get { return _sqlMappingReader; }
            set { _sqlMappingReader = value; }
        }

        private ICache _sqlCache;

        public ICache Sql_Cache
        {
            //使用SqlMappingCache,并且缓存为空时才去尝试获得一个缓存
            get {
                // Fetched once on first use from CacheManager and reused; setting the property
                // replaces it.
                if (_sqlCache == null)
                {
                    _sqlCache = CacheManager.GetSqlMappingCache();
                }
                return _sqlCache; 
            }
            set { _sqlCache = value; }
        }
        /// <summary>
        /// 根据ID获取某一个SQL
        /// </summary>
        /// <param name="sqlID"></param>
        /// <returns></returns>
        public string GetSql(string sqlID)
        {
            string strSql = string.Empty;

            // Results from the reader are not stored in the cache here, so an id that is not
            // cached is read again on every call.
            if (Sql_Cache.ContainsKey(sqlID))
            {
                // The cached entry is turned into text with ToString, so the result depends on the
                // cached object's type.
                strSql = Sql_Cache.GetCache(sqlID).ToString();
            }
            else
            {
                strSql = SqlMappingReader.ReadById(sqlID);
            }          
                return strSql;
        }
        /// <summary>
        /// 根据ID获取某一个SQL模块，并应用参数
        /// </summary>
        /// <param name="sqlID"></param>
        /// <param name="parms"></param>
        /// <returns></returns>
        public string GetSql(string sqlID, List<Column> parms)
        {
            SqlMapper mapper = GetSqlMapper(sqlID, parms);
            return mapper == null ? "" : mapper.ToString();
        }

        /// <summary>
        /// 从Mapping集合中取得某一段WHERE
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="parms"></param>
        /// <returns></returns>
        private string GetWhere(SqlCondition condition, Hashtable parms)
        {
            string where = "";
            if (condition != null) {
                // The Hashtable lookup is case-sensitive and returns null for an absent key, so a
                // missing parameter, or one holding null, adds nothing.
                object value = parms[condition.Key];
                if (value != null)
                {
                    switch (condition.ValueType)
                    {
                        case "number":
                            // Both sides are parsed as decimal, so a parameter like "abc" or a
                            // non-numeric condition Value throws FormatException instead of
                            // skipping the fragment. For example, with Key "age", Oper ">=", Value
                            // "18" and a parameter of 20, 20 >= 18 holds and OutSql is returned.
                            if (IsRightNumber(decimal.Parse(value.ToString()), decimal.Parse(condition.Value), condition.Oper))
                            {
                                return condition.OutSql;
                            }
                            break;
                        case "date":
                            // DateTime.Parse uses the current culture, so the same text can
                            // compare differently on machines with different date formats.
                            if (IsRightDate(DateTime.Parse(value.ToString()), DateTime.Parse(condition.Value), condition.Oper))
                            {
                                return condition.OutSql;
                            }
                            break;
                        default:
                            if (IsRightString(value.ToString(), condition.Value, condition.Oper)) {
                                return condition.OutSql;
                            }
                            
                            break;
                    } 
                }
            }
            // Reached when the condition is null, the value is missing or the comparison fails;
            // the empty string appends nothing.
            return where;
        }
        private bool IsRightDate(DateTime pValue, DateTime value, string oper)
        {
            switch (oper)
            {
                case ">":
                    return pValue > value;
                case "<":
                    return pValue < value;
                case "=":
                    return pValue == value;
                case ">=":
                    return pValue >= value;
                case "<=":
                    return pValue <= value;
                case "<>":
                    return pValue != value;
                // Any operator outside the six listed, such as "like", returns false, so the
                // fragment is left out.
                default:
                    return false;

            }
        }
        private bool IsRightNumber(decimal pValue, decimal value, string oper)
        {
            switch (oper)
            {
                case ">":
                    return pValue > value;
                case "<":
                    return pValue < value;
                case "=":
                    return pValue == value;
                case ">=":
                    return pValue >= value;
                case "<=":
                    return pValue <= value;
                case "<>":
                    return pValue != value;
                default:
                    return false;
            }
        }
        private bool IsRightString(string pValue, string value, string oper)
        {
            switch (oper)
            {
                case ">":
                    // The ordering operators use the culture-sensitive, case-sensitive
                    // string.Compare, while "=" and "<>"/"!=" ignore case, so "abc" = "ABC" is
                    // true.
                    return string.Compare(pValue, value) > 0;
                case "<":
                    return string.Compare(pValue, value) < 0;
                case "=":
                    return string.Compare(pValue, value, true) == 0;
                case ">=":
                    return string.Compare(pValue, value) >= 0;
                case "<=":
                    return string.Compare(pValue, value) <= 0;
                case "<>":
                // "!=" is accepted only for text; the number and date comparers know only "<>".
                case "!=":
                    return string.Compare(pValue, value,true) != 0;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 根据MAPID获取对象
        /// </summary>
        /// <param name="sqlID"></param>
        /// <returns></returns>
        public SqlMapper GetSqlMapper(string sqlID)
        {
            SqlMapper mapper = null;
            if (Sql_Cache.ContainsKey(sqlID))
            {
                // The cast assumes the cache holds a SqlMapper under this id, while GetSql reads
                // the same cache as text.
                mapper =(SqlMapper)Sql_Cache.GetCache(sqlID);
            }
            else
            {
                mapper = SqlMappingReader.ReadModelByID(sqlID);
            }

            if (mapper == null) {
                // A missing id is logged through the shared logger and returned as null, so
                // callers must check the result.
                LogManager.GetLogger().Error("找不到mapping！sqlID:【"+sqlID+"】");
                return null;
            }
            //返回一个克隆的副本SqlMapper
            return (SqlMapper)mapper.Clone();
        }

        public SqlMapper GetSqlMapper(string sqlID, List<Column> parms)
        {
            // Already a clone, so appending to its Where below leaves the cached template intact.
            SqlMapper mapper = GetSqlMapper(sqlID);
            if (mapper == null)
            {
                return null;
            }
            StringBuilder whereBuilder = new StringBuilder();
            whereBuilder.Append(mapper.Where);
            Hashtable parmTable = new Hashtable();
            if (parms != null)
            {
                foreach (Column pm in parms)
                {
                    // Hashtable.Add throws ArgumentException on a duplicate key, so two Columns
                    // with the same Name make the whole call fail.
                    parmTable.Add(pm.Name, pm.Value);
                }
                // With a null parameter list no condition is evaluated, so only the template's
                // fixed Where is used.
                if (mapper.Conditions != null && mapper.Conditions.Count > 0)  {

                    foreach (SqlCondition condition in mapper.Conditions)
                    {
                       
                        // Fragments are appended in list order with no separator added, so each
                        // OutSql must carry its own leading space and a connector such as " and ".
                        whereBuilder.Append(GetWhere(condition, parmTable));
                        
                    }
                   
                }
            }
            // Once any fragment is added, Where is non-empty, so SqlMapper.ToString emits " where
            // 1=1 " followed by the fragments even when the template had no fixed Where.
            mapper.Where = whereBuilder.ToString();

            return mapper;
        }
    }
}
