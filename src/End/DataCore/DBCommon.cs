/*
 * Static helpers shared by the data layer. They detect a web host, read settings and connection
 * strings from configuration into a provider object, copy DataTable or reader rows into ObjBase
 * models, build query condition columns and pick the parameter prefix for a provider. The
 * converters share one pattern: create a model, fill each declared column whose name the source
 * also has, then call InitData before adding the model to the list. The MappingValues pair does
 * the same from a name/value dictionary. It gives columns sent empty a default for their type and
 * flags them modified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Configuration;
using End.DataCore.ModelBase;
using End.DataCore.Implements;
using System.Data;
namespace End.DataCore
{
    public class DBCommon
    {
        /// <summary>
        /// Provider invariant names. They are matched as exact, case-sensitive strings against a
        /// connection string's providerName, for example in GetParamPre.
        /// </summary>
        public static readonly string DBTYPE_SQLSERVER = "System.Data.SqlClient";

        public static readonly string DBTYPE_SQLITE = "System.Data.SQLite";

        public static readonly string DBTYPE_ORACLE = "System.Data.OracleClient";

        public static readonly string DBTYPE_MYSQL = "MySql.Data.MySqlClient";

        public static readonly string DBType_OleDB = "System.Data.OleDb";

        public static readonly string DBType_ODBC = "System.Data.Odbc";


        /// <summary>
        /// 判断是否为web应用
        /// </summary>
        /// <returns></returns>
        public static bool IsWeb()
        {
            bool result = false;
            System.AppDomain domain = System.AppDomain.CurrentDomain;

            // HttpContext is consulted only when the AppDomain shadow-copies assemblies, as an
            // ASP.NET host does. A desktop domain returns false without touching System.Web, and
            // any exception from the probe also yields false.
            try
            {
                if (domain.ShadowCopyFiles)
                {
                    result = (System.Web.HttpContext.Current != null);
                }
            }
            catch { }

            return result;
        }

        /// <summary>
        /// 获取当前程序目录
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentDirectory()
        {
            return System.AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>
        /// 获取应用程序中AppSetting节点点下的值
        /// </summary>
        /// <param name="key">appSetting节点下的Key</param>
        /// <returns></returns>
        public static string GetAppSettingValueByKey(string key)
        {
            try
            {
                // A missing key yields null from AppSettings, not the empty string. The empty
                // string is returned only when reading the configuration throws.
                return ConfigurationManager.AppSettings[key];
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Builds a provider from an explicit provider name and connection string, bypassing
        /// configuration; nothing is opened or checked here.
        /// </summary>
        public static IDbProvider CreateProvider(string providerType, string connStr)
        {
            MyDbProvider provider = new MyDbProvider();
            provider.DbTypeString = providerType;
            provider.DbConnectString = connStr;
            return provider;
        }

        /// <summary>
        /// 从connectionString配置中获取新的providers
        /// </summary>
        /// <param name="connStrName"></param>
        /// <returns></returns>
        public static IDbProvider GetProvider(string connStrName)
        {
            ConnectionStringSettings connStr = System.Configuration.ConfigurationManager.ConnectionStrings[connStrName];
            MyDbProvider p = new MyDbProvider();

            // An unknown name still returns a provider object, with neither property set, rather
            // than null or an exception.
            if (connStr != null)
            {
                p.DbTypeString = connStr.ProviderName;
                p.DbConnectString = connStr.ConnectionString;
            }

            return p;
        }

        public static IDbAction GetExcelDB(string file)
        {
            // This is the cached MainServer session of the current thread or request, not a new
            // one. Replacing its provider sends later calls on that same session to the workbook;
            // HDR=Yes reads the first sheet row as column names.
            IDbAction retAction = DbSessionFactory.GetDbSession();
            retAction.BaseAction.DbProvider = DBCommon.CreateProvider(DBType_OleDB, "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file + ";Extended Properties='Excel 8.0;HDR=Yes;IMEX=2'");
            return retAction;
        }

        /// <summary>
        /// 添加序号列，从1开始的序号列，列名传入
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="src"></param>
        /// <returns></returns>
        public static DataTable AddSeqColumn(string columnName, DataTable src)
        {
            // The column is added with no type, so it holds the numbers as strings. Rows are
            // numbered in their current order, e.g. three rows get 1, 2, 3. The table passed in is
            // changed and returned, not copied, and a name already present makes Columns.Add
            // throw.
            src.Columns.Add(columnName);
            int cnt = 0;
            foreach (DataRow dr in src.Rows)
            {
                dr[columnName] = ++cnt;
            }
            return src;
        }
        /// <summary>
        /// 将数据从临时结果转换成对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static List<T> ConvertObjFromDtTmp<T>(DataTable dt) where T : ObjBase, new()
        {
            T obj = default(T);
            List<T> rtnObjs = new List<T>();

            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {

                    // A fresh model per row: only columns the model declares are filled, and
                    // source columns it does not declare are ignored.
                    obj = new T();
                    foreach (Column wCol in obj.Columns.Values)
                    {
                        if (dt.Columns.Contains(wCol.Name))
                        {
                            // A DataRow cell holds DBNull rather than null, and DBNull.ToString()
                            // is the empty string, so missing values arrive as "". Every value is
                            // stored in its string form, e.g. 12.50 becomes "12.50".
                            obj.Columns[wCol.Name].Value = dr[wCol.Name] == null ? "" : dr[wCol.Name].ToString();
                        }
                    }

                    // InitData runs once per model, after all matching columns have been set.
                    obj.InitData();
                    rtnObjs.Add(obj);
                }
            }


            // A null or empty table gives an empty list, never null.
            return rtnObjs;
        }

        /// <summary>
        /// 将数据从Datatable转换成对象
        /// 此方法有BUG，请使用ConvertObjFromDtTmp代替
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static List<T> ConvertObjFromDt<T>(DataTable dt) where T : ObjBase
        {
            ObjBase obj = null;
            List<T> retObjs = new List<T>();

            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Unlike ConvertObjFromDtTmp, the raw cell object is stored, so DBNull stays
                    // DBNull and numbers and dates keep their .NET types.
                    obj = (ObjBase)Activator.CreateInstance(typeof(T));
                    foreach (Column wCol in obj.Columns.Values)
                    {
                        if (dt.Columns.Contains(wCol.Name))
                        {
                            obj.Columns[wCol.Name].Value = dr[wCol.Name] == null ? "" : dr[wCol.Name];
                        }
                    }
                    obj.InitData();
                    retObjs.Add((T)obj);
                }
            }
            return retObjs;
        }


        /// <summary>
        /// 将数据从Reader转换成指定类型对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static List<T> ConvertObjFromReader<T>(IDataReader reader) where T : ObjBase
        {
            List<T> retObjs = new List<T>();
            ObjBase obj = null;
            List<string> columns = new List<string>();
            // Field names are read once before the loop. Each model column is then checked against
            // them with a case-sensitive Contains, so a model column "id" does not pick up a field
            // "ID".
            for (int i = 0; i < reader.FieldCount; i++)
            {
                columns.Add(reader.GetName(i));
            }
            while (reader.Read())
            {
                obj = (ObjBase)Activator.CreateInstance(typeof(T));
                foreach (Column wCol in obj.Columns.Values)
                {
                    if (columns.Contains(wCol.Name))
                    {
                        obj.Columns[wCol.Name].Value = reader[wCol.Name] == null ? "" : reader[wCol.Name];
                    }
                }
                obj.InitData();

                retObjs.Add((T)obj);
            }
            // The reader is closed after the last row, so the caller cannot read further result
            // sets from it.
            reader.Close();
            return retObjs;
        }

        /// <summary>
        /// Builds untyped ObjBase models whose columns come from the table itself rather than from
        /// a model class. Each column's ColumnType is derived from its .NET type: Int32, Int64,
        /// Decimal and DateTime are recognised, and any other type, such as Boolean, becomes
        /// String.
        /// </summary>
        public static List<ObjBase> ConvertToObj(DataTable dt, string tname)
        {
            // Returns null, not an empty list, for a null or empty table, unlike the generic
            // converters.
            List<ObjBase> retObjs = null;
            if (dt != null && dt.Rows.Count > 0)
            {
                retObjs = new List<ObjBase>();
                ObjBase obj = null;
                Column col = null;
                foreach (DataRow dr in dt.Rows)
                {
                    obj = new ObjBase();
                    obj.TableName = tname;

                    foreach (DataColumn wCol in dt.Columns)
                    {
                        col = new Column();
                        ColumnType type = ColumnType.String;
                        switch (wCol.DataType.ToString())
                        {
                            case "System.Int32":
                                type = ColumnType.Int;
                                break;
                            case "System.Int64":
                                type = ColumnType.Long;
                                break;
                            case "System.Decimal":
                                type = ColumnType.Double;
                                break;
                            case "System.DateTime":
                                type = ColumnType.Date;
                                break;
                        }

                        col.Type = type;
                        col.Name = wCol.ColumnName;
                        // The raw cell is stored unconverted, so DBNull is kept as is.
                        col.Value = dr[(wCol.ColumnName)];
                        obj.AddColumn(col);
                    }
                    retObjs.Add(obj);
                }
            }
            return retObjs;
        }

        /// <summary>
        /// Same mapping as the DataTable overload, for a selected set of rows. The column list is
        /// taken from the first row's table, so all rows must share that table's columns.
        /// </summary>
        public static List<ObjBase> ConvertToObj(DataRow[] rows, string tname)
        {
            List<ObjBase> retObjs = null;
            if (rows != null && rows.Length > 0)
            {
                retObjs = new List<ObjBase>();
                ObjBase obj = null;
                Column col = null;
                foreach (DataRow dr in rows)
                {
                    obj = new ObjBase();
                    obj.TableName = tname;

                    foreach (DataColumn wCol in rows[0].Table.Columns)
                    {
                        col = new Column();
                        ColumnType type = ColumnType.String;
                        switch (wCol.DataType.ToString())
                        {
                            case "System.Int32":
                                type = ColumnType.Int;
                                break;
                            case "System.Int64":
                                type = ColumnType.Long;
                                break;
                            case "System.Decimal":
                                type = ColumnType.Double;
                                break;
                            case "System.DateTime":
                                type = ColumnType.Date;
                                break;
                        }

                        col.Type = type;
                        col.Name = wCol.ColumnName;
                        col.Value = dr[(wCol.ColumnName)];
                        obj.AddColumn(col);
                    }
                    retObjs.Add(obj);
                }
            }
            return retObjs;
        }

        /// <summary>
        /// Maps the text of a ColumnType member, written with its "ColumnType." prefix, to a .NET
        /// type name, e.g. "ColumnType.Double" gives "Decimal". Any other text, including a bare
        /// "Int", falls back to "String".
        /// </summary>
        public static string GetColumnTypeStr(string columType)
        {
            switch (columType)
            {
                case "ColumnType.Int":
                    return "Int32";
                case "ColumnType.String":
                    return "String";
                case "ColumnType.Date":
                    return "DateTime";
                case "ColumnType.Double":
                    return "Decimal";
                case "ColumnType.Long":
                    return "Int64";
                default:
                    return "String";
            }
        }



        /// <summary>
        /// 简化参数生成
        /// </summary>
        /// <param name="name">参数名称</param>
        /// <param name="value">参数值</param>
        /// <param name="ot">条件运算方式</param>
        public static Column CreateParm(string name, string value, OperType ot)
        {
            // The name and value go to the Column constructor, and QueryType holds the comparison
            // operator the condition uses.
            Column col = new Column(name, value);
            col.QueryType = ot;
            return col;
        }

        /// <summary>
        /// 简化参数生成，条件运算方式为相等匹配
        /// </summary>
        /// <param name="name">参数名称</param>
        /// <param name="value">参数值</param>
        public static Column CreateParm(string name, string value)
        {
            Column col = new Column(name, value);
            col.QueryType = OperType.EQ;
            return col;
        }

        /// <summary>
        /// 简化参数生成
        /// </summary>
        /// <param name="name">参数名称</param>
        /// <param name="value">参数值</param>
        /// <param name="ot">条件运算方式</param>
        public static Column CreateParm(string name, string value, ColumnType columnType, OperType ot)
        {
            Column col = new Column(name, value, columnType);
            col.QueryType = ot;
            return col;
        }

        /// <summary>
        /// 获取参数的前缀
        /// </summary>
        /// <returns></returns>
        public static string GetParamPre(string dbProvider)
        {
            // Only the exact Oracle client name gets ':'. Every other provider, including the
            // SQLite, MySQL, OLE DB and ODBC names above, gets '@'.
            string retValue = "@";
            switch (dbProvider)
            {
                case "System.Data.OracleClient":
                    retValue = ":";
                    break;
            }

            return retValue;
        }

        /// <summary>
        /// 数据导出
        /// </summary>
        /// <param name="fromDb"></param>
        /// <param name="toDb"></param>
        /// <param name="tables"></param>
        public static void ExportData(IDbAction fromDb, IDbAction toDb, string tables)
        {
            string[] ts = tables.Split(',');
            DataTable dt = null;
            StringBuilder exportSql = null;
            foreach (string tn in ts)
            {
                exportSql = new StringBuilder();
                dt = fromDb.ExecuteQuery("select * from " + tn);
                exportSql.Append("insert into " + tn + "(");
                string pre = GetParamPre(toDb.BaseAction.DbProvider.DbTypeString);
                StringBuilder values = new StringBuilder();
                foreach (DataColumn col in dt.Columns)
                {
                    string sp = col.Ordinal > 0 ? "," : "";
                    exportSql.Append(sp + col.ColumnName);
                    values.Append(sp + pre + col.ColumnName);
                }

                exportSql.Append(") values");
                exportSql.Append("(" + values + ")");
                foreach (DataRow row in dt.Rows)
                {
                    List<Column> parms = new List<Column>();
                    foreach (DataColumn col in dt.Columns)
                    {
                        parms.Add(new Column(col.ColumnName) { Value = row[col] });
                    }
                    toDb.ExecuteNonQuery(exportSql.ToString(), parms);
                }
            }
        }

        /// <summary>
        /// 处理字符过滤
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string FilterDBString(string str)
        {
            // Doubles each single quote so the text can be placed inside a quoted SQL literal,
            // e.g. it's becomes it''s. A null argument throws.
            return str.Replace("'", "''");
        }

        public static T MappingValues<T>(Dictionary<string, object> parms) where T : ObjBase
        {
            // Creates a blank model and copies each dictionary entry whose key matches one of its
            // column names; keys with no matching column are ignored.
            ObjBase obj = (ObjBase)Activator.CreateInstance(typeof(T));
            if (parms == null)
            {
                return (T)obj;
            }

            foreach (Column col in obj.Columns.Values)
            {
                if (parms.ContainsKey(col.Name))
                {
                    // ToString is called on every matched value, so a null value throws here;
                    // blank fields must be sent as empty strings.
                    if (!String.IsNullOrEmpty(parms[col.Name].ToString()))
                    {
                        obj.Columns[col.Name].Value = parms[col.Name];
                    }
                    else
                    {
                        // An empty value is replaced by a default for the column type: e.g. an Int
                        // column sent "" gets 0, and a Date column gets the string "1970-01-01
                        // 0:00:00". Types not listed keep their previous value.
                        switch (obj.Columns[col.Name].Type)
                        {
                            case ColumnType.String:
                                obj.Columns[col.Name].Value = "";
                                break;
                            case ColumnType.Int:
                            case ColumnType.Double:
                            case ColumnType.Long:
                                obj.Columns[col.Name].Value = 0;
                                break;
                            case ColumnType.Date:
                                obj.Columns[col.Name].Value = "1970-01-01 0:00:00";
                                break;
                        }

                        // IsModified is set explicitly only for columns filled with a default.
                        obj.Columns[col.Name].IsModified = true;
                    }
                }
            }

            return (T)obj;
        }

        /// <summary>
        /// Same mapping applied to an existing model, which is changed in place and returned.
        /// Columns absent from the dictionary keep their current values, and a null dictionary
        /// returns the model untouched.
        /// </summary>
        public static ObjBase MappingValues(ObjBase model, Dictionary<string, object> parms)
        {

            if (parms == null)
            {
                return model;
            }
            foreach (Column col in model.Columns.Values)
            {
                if (parms.ContainsKey(col.Name))
                {

                    if (!String.IsNullOrEmpty(parms[col.Name].ToString()))
                    {
                        model.Columns[col.Name].Value = parms[col.Name];
                    }
                    else
                    {
                        switch (model.Columns[col.Name].Type)
                        {
                            case ColumnType.String:
                                model.Columns[col.Name].Value = "";
                                break;
                            case ColumnType.Int:
                            case ColumnType.Double:
                            case ColumnType.Long:
                                model.Columns[col.Name].Value = 0;
                                break;
                            case ColumnType.Date:
                                model.Columns[col.Name].Value = "1970-01-01 0:00:00";
                                break;
                        }

                        model.Columns[col.Name].IsModified = true;
                    }
                }
            }
            return model;
        }



    }
}
