/*
 * Reads Excel workbooks into DataTables and DataSets, and writes DataTables into sheets, all
 * through OLE DB. The provider is Jet for .xls and ACE for .xlsx, chosen from the file extension.
 * Reads build a connection string, list sheet names from the schema, then fill tables with SELECT
 * *. Writes list the existing sheets, issue CREATE TABLE for missing ones, then run one INSERT per
 * row, with each value formatted by the type converters. Each call opens its own connection, so
 * calls share no state. The file also holds a time and memory monitor, a machine-information
 * reader and an indenting string builder.
 */
using System;
using System.Data.OleDb;
using System.Data;
using System.Web;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace End.DataCore
{
	/// <summary>
	/// 使用OLEDB連接Excel文件,進行數據讀取和操作的類。
	/// 生成這個類的連接字符串並且給出來了一個由Excel查詢生成Datatable的方法。
	/// </summary>
	public static class MyExcel
	{
        /// <summary>
        /// 什么文件类型
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public static string GetExtFileTypeName(string FileName)
        {
            string type = FileName;
            // Keeps only the text after the last backslash so that a dot in a folder name is
            // ignored; for example C:\a.b\Report.XLSX becomes Report.XLSX and then .xlsx.
            type = type.Substring(type.LastIndexOf("\\") + 1);
            // A name with no dot makes LastIndexOf return -1, and Substring then throws
            // ArgumentOutOfRangeException; lowercasing makes the extension check case-insensitive.
            type = type.Substring(type.LastIndexOf(".")).ToLower();
            return type;
        }
        /// <summary>
        /// 是否Excel2007
        /// </summary>
        /// <param name="excelFile">文件名,包括路徑和後綴名.</param>
        /// <returns></returns>
        public static bool IsExcel2007(string FileName)
        {
            // Only the exact extensions .xls and .xlsx are accepted; anything else, such as .xlsm
            // or .csv, throws here, so every connection-string builder below also throws for such
            // files.
            switch (GetExtFileTypeName(FileName))
            {
                case ".xls"://2003版本
                    return false;
                case ".xlsx"://2007版本

                    return true;
                default:
                    throw new Exception("你要檢查" + FileName + "是2007版本的Excel文件還是之前版本的Excel文件，但是這個文件不是一個有效的Excel文件。");
            }
        }

        #region 返回连接该Excel文件的字符串
        /// <summary>
        /// 得到receiver頁面連接Excel文件的字符串
        /// </summary>
        /// <param name="excelFile">Excel文件名,包含完整路徑和後綴名</param>
        /// <returns>可用於連接改Excel文件的字符串</returns>
		/// <param name="no_HDR">true:第一行是数据,false:第一行是字段</param>		
        public static string GetExcelConnectionString(string excelFile, bool no_HDR)
        {
            try
            {
                // HDR=NO makes the provider treat the first row as data and name the columns F1,
                // F2 and so on; when no_HDR is false the plain overload is used, which sets no
                // HDR, so the provider's default of a header row applies.
                if (no_HDR)
                {
                    // IMEX=1 asks the provider to read columns of mixed types as text; the
                    // extension alone decides between the ACE 12.0 and Jet 4.0 strings.
                    if (IsExcel2007(excelFile))
                        return "Provider=Microsoft.Ace.OleDb.12.0;data source=" + excelFile + ";Extended Properties='Excel 12.0; HDR=NO; IMEX=1'";
                    else
                        return "Provider=Microsoft.Jet.OleDb.4.0;data source=" + excelFile + ";Extended Properties='Excel 8.0; HDR=NO; IMEX=1'";

                }
                return GetExcelConnectionString(excelFile);
            }
            catch (Exception e)
            {
                // Any failure, such as an unsupported extension, reaches the caller as a plain
                // Exception carrying only the original message, so callers cannot catch it by its
                // original type.
                throw new Exception(e.Message);
            }

        }

        /// <summary>
        /// 得到receiver頁面連接Excel文件的字符串
        /// </summary>
        /// <param name="excelFile">Excel文件名,包含完整路徑和後綴名</param>
        /// <returns>可用於連接改Excel文件的字符串</returns>
        public static string GetExcelConnectionString(string excelFile)
        {
            try
            {

                // Same provider choice as above but without HDR, so the first row supplies the
                // column names; IMEX=1 is still set for reading.
                if (IsExcel2007(excelFile))
                    return "Provider=Microsoft.Ace.OleDb.12.0;data source=" + excelFile + ";Extended Properties='Excel 12.0;  IMEX=1'";
                else
                    return "Provider=Microsoft.Jet.OleDb.4.0;data source=" + excelFile + ";Extended Properties='Excel 8.0;  IMEX=1'";

            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// Write variant used by CreateSheet, ET2Sheet and DataTable2Sheet; unlike the read
        /// variants it sets neither IMEX nor HDR, so the first row holds the column names.
        /// </summary>
        public static string GetExcelConnectionStringByWrite(string excelFile)
        {
            try
            {
                if (IsExcel2007(excelFile))
                    return "Provider=Microsoft.Ace.OleDb.12.0;data source=" + excelFile + ";Extended Properties='Excel 12.0;'";
                else
                    return "Provider=Microsoft.Jet.OleDb.4.0;data source=" + excelFile + ";Extended Properties='Excel 8.0;'";
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
        #endregion


        #region 獲取Excel文件內全部sheet名稱

        /// <summary>
        /// 獲取Excel文件內全部sheet名稱
        /// </summary>
        /// <param name="excelFile">Excel文件</param>
        /// <returns>返回一個DataTable對象</returns>
        public static DataTable GetExcelSheetNames2DataTable(string excelFile)
        {
            OleDbConnection myConn = null;
            DataTable myDataset = null;
            try
            {
                string strCon = GetExcelConnectionString(excelFile);
                myConn = new OleDbConnection(strCon);
                myConn.Open();

                // The Tables schema has one row per sheet or named range, with the name in
                // TABLE_NAME; sheet names end in $, as in Sheet1$.
                myDataset = myConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                if (myDataset == null)
                    return null;
                return myDataset;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                // The finally block runs after the return value has been chosen, so the connection
                // is closed on success and on failure alike.
                if (myConn != null)
                {
                    myConn.Close();
                    myConn.Dispose();
                }
                if (myDataset != null)
                {
                    myDataset.Dispose();
                }
            }
        }
        /// <summary>
        /// 获取Excel文件内所有sheet名
        /// </summary>
        /// <param name="excelFile">Excel文件</param>
        /// <returns></returns>
        public static string[] GetExcelSheetNames(string excelFile)
        {
            DataTable myDataset = null;
            try
            {
                myDataset = GetExcelSheetNames2DataTable(excelFile);
                if (myDataset == null)
                    return null;
                // Copies TABLE_NAME from each schema row in order, giving one entry per row, for
                // example { "Sheet1$", "Sheet2$" }; a null schema table yields null rather than an
                // empty array.
                string[] excelsheets = new string[myDataset.Rows.Count];
                int i = 0;
                foreach (DataRow dr in myDataset.Rows)
                {
                    excelsheets[i] = dr["TABLE_NAME"].ToString();//得到Excel中全部$ Sheet 的名稱。
                    i++;
                }
                return excelsheets;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                if (myDataset != null)
                    myDataset.Dispose();
            }

        }

        /// <summary>
        /// 获取Excel文件内所有sheet名, 名字去掉了$,并存入List
        /// </summary>
        /// <param name="excelFile">Excel文件名,包含完整路徑和後綴名</param>
        /// <returns>所有sheet名的List</returns>

        public static List<string> GetExcelSheetNames2List(string excelFile)
        {
            // A file that does not exist gives an empty list instead of an exception.
            List<string> listsheets = new List<string>();
            try
            {
                if (File.Exists(excelFile))
                {
                    string[] SheetNames = GetExcelSheetNames(excelFile);
                    foreach (string sheet in SheetNames)
                    {
                        string basesheet = sheet;
                        // When a $ appears after the first character, it and what follows are
                        // dropped, along with the quotes around a name with spaces, so Sheet1$
                        // becomes Sheet1 and 'My Sheet$' becomes My Sheet; DataTable2Sheet compares
                        // its sheet names against this list.
                        if (basesheet.LastIndexOf('$') > 0)
                        {
                            basesheet = basesheet.Substring(0, basesheet.LastIndexOf('$')).Trim('\'');
                        }
                        listsheets.Add(basesheet);
                    }
                }
            }
            catch (Exception err)//通常抛出的异常信息都是如: “找不到工作簿中的任何可安装的ISAM”，你可能就搞不清楚是什么原因。加一个throw就指名道姓是什么错误了
            {
                throw err;
            }
            return listsheets;

        }
        #endregion


        /// <summary>
        /// 转换不同数据类型为创建工作表时指定的数据类型
        /// int-int
        /// string-text
        /// decimal,double,float-Double
        /// </summary>
        /// <param name="datatype">要转换的数据类型</param>
        /// <returns>转换之后的数据类型</returns>
        public static string ConvertDataToSheet(Type datatype, string value)
        {
            // Builds the literal for one value in an INSERT from the column's .NET type. The four
            // numeric types pass the text through unquoted, Double and Decimal written with a
            // point whatever the culture, and an empty string becomes 0, so a DBNull cell (whose
            // ToString is empty) is written as 0.
            switch (datatype.ToString())
            {
                case "System.Int32":
                    if (value == "")
                        return "0";
                    else
                        return value;
                case "System.Int64":
                    if (value == "")
                        return "0";
                    else
                        return value;
                case "System.Double":
                    if (value == "")
                        return "0";
                    else
                        return Convert.ToDouble(value).ToString(System.Globalization.CultureInfo.InvariantCulture);
                case "System.Decimal":
                    if (value == "")
                        return "0";
                    else
                        return Convert.ToDecimal(value).ToString(System.Globalization.CultureInfo.InvariantCulture);
                default:
                    // Every other type, DateTime and bool included, becomes a quoted string with
                    // each single quote doubled; for example O'Brien becomes 'O''Brien'.
                    return "'" + value.Replace("'", "''") + "'";
            }
        }
        /// <summary>
        /// 转换不同数据类型为创建工作表时指定的数据类型
        /// int-int
        /// string-text
        /// decimal,double,float-Double
        /// </summary>
        /// <param name="datatype">要转换的数据类型</param>
        /// <returns>转换之后的数据类型</returns>
        public static string ConvertTypeToSheet(Type datatype)
        {
            // Maps a column's .NET type to a CREATE TABLE column type: Int32 becomes int, Int64
            // (beyond the 32-bit int), Double and Decimal become double, and every other type,
            // Single included, becomes text.
            switch (datatype.ToString())
            {
                case "System.Int32":
                    return "int";
                case "System.Int64":
                    return "double";
                case "System.Double":
                    return "double";
                case "System.Decimal":
                    return "double";
                default:
                    return "text";
            }
        }
        #region 增加从excel 到 datatable的转换


        /// <summary>
        /// 根据Excel表格中的SheetName得到这个SheetName所在的Datatable
        /// </summary>
        /// <param name="FileFullPath">Excel文件名,包含完整路徑和後綴名</param>
        /// <param name="SheetName">sheet名</param>
        /// <returns>一个DataTable对象</returns>
        public static DataTable GetExcelToDataTableBySheet(string FileFullPath, string SheetName, bool no_HDR)
        {
            try
            {
                // Loads only the named sheet. The name is both the SELECT target and the DataSet
                // table name, so it must be in the provider's form, such as Sheet1$, or the query
                // throws.
                DataSet myDataSet = GetExcelToDataSet(FileFullPath, no_HDR, SheetName);
                DataTable sheet = myDataSet.Tables[SheetName];
                return sheet;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }



        /// <summary>
        /// 根据Excel表格中的SheetName得到这个SheetName所在的Datatable
        /// </summary>
        /// <param name="FileFullPath">Excel文件名,包含完整路徑和後綴名</param>
        /// <param name="SheetName">sheet名</param>
        /// <returns>一个DataTable对象</returns>
        public static DataTable GetExcelToDataTableBySheet(string FileFullPath, string SheetName)
        {
            try
            {
                // Passes no_HDR as false, so the first row supplies the column names.
                return GetExcelToDataTableBySheet(FileFullPath, SheetName, false);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// 把Excel文件转换到dataset
        /// </summary>
        /// <param name="excelFile">Excel文件名,包含完整路徑和後綴名</param>
        /// <param name="no_HDR">true:第一行是数据,false:第一行是字段</param>
        /// <returns>包含Excel文件的DataSet</returns>
        public static DataSet GetExcelToDataSet(string FileFullPath, bool no_HDR)
        {
            try
            {
                string strConn = GetExcelConnectionString(FileFullPath, no_HDR);

                //創建一個連接
                using (OleDbConnection objConn = new OleDbConnection(strConn))
                {
                    objConn.Open();

                    DataSet resdataset = new DataSet();


                    //取得objConn 指向的Excel 文件中所有的表
                    string[] sheetNames = GetExcelSheetNames(FileFullPath);
                    foreach (string sheetname in sheetNames)
                    {
                        //若SQLStr 有誤(如Excel 中無此Sheet)的話，則會拋出例外情形
                        OleDbDataAdapter myCommand = new OleDbDataAdapter(string.Format("SELECT * FROM [{0}]", sheetname), objConn);
                        //這裡就是Excel檔的資料。他會自動變成你第一個Row的資料
                        myCommand.Fill(resdataset, sheetname);
                    }
                    //使用完畢，關閉檔案
                    objConn.Close();
                    return resdataset;
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }

        }

        /// <summary>
        /// 把Excel文件转换为指定名称sheet的datatable
        /// </summary>
        /// <param name="excelFile">Excel文件名,包含完整路徑和後綴名</param>
        /// <param name="sheetname">Excel中sheet的名字</param>
        /// <param name="no_HDR">true:第一行是数据,false:第一行是字段</param>		
        /// <returns>包含指定sheet的DataSet</returns>
        public static DataSet GetExcelToDataSet(string FileFullPath, bool no_HDR, string SheetName)
        {
            try
            {
                string strConn = GetExcelConnectionString(FileFullPath, no_HDR);

                //創建一個連接
                using (OleDbConnection objConn = new OleDbConnection(strConn))
                {
                    objConn.Open();

                    DataSet resdataset = new DataSet();

                    //若SQLStr 有誤(如Excel 中無此Sheet)的話，則會拋出例外情形
                    OleDbDataAdapter myCommand = new OleDbDataAdapter(string.Format("SELECT * FROM [{0}]", SheetName), objConn);
                    //這裡就是Excel檔的資料。他會自動變成你第一個Row的資料
                    myCommand.Fill(resdataset, SheetName);

                    //使用完畢，關閉檔案
                    objConn.Close();
                    return resdataset;
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }

        }

        #endregion


        /// <summary>
        /// 刪除舊文件
        /// </summary>
        /// <param name="servepath">文件名,包含完整路徑和後綴名</param>
        public static bool DeleteOldFile(string servepath)
        {
            try
            {

                // FileInfo.Delete does not throw when the file is missing, so true is returned in
                // that case too; other failures are rethrown with the path added to the message.
                FileInfo oldFile = new FileInfo(servepath);
                oldFile.Delete();
                return true;
            }
            catch (Exception e)
            {

                throw new Exception(e.Message + "刪除" + servepath + "出錯.");
            }
        }

        /// <summary>
        /// 在指定excel文件中創建一個sheet,第一列是自動編號,添加了列的字段類型.
        /// </summary>
        /// <param name="servepath">Excel文件名,包含完整路徑和後綴名</param>
        /// <param name="sheetName">Sheet名</param>
        /// <param name="cols">列名的string[]</param>
        /// <param name="coltypes">列類型的string[]</param>
        public static bool CreateSheet(string servepath, string sheetName, string[] cols,
            string[] coltypes)
        {
            try
            {
                // sheetName must be non-null and contain a non-blank character. cols must not be
                // null, and coltypes must have at least as many entries as cols because it is
                // indexed in step with them.
                if (sheetName.Trim() == "")
                    throw new Exception("需要提供表名。");
                if (cols == null)
                    throw new Exception("創建表需要提供字段列表。");



                using (OleDbConnection myConn = new OleDbConnection(GetExcelConnectionStringByWrite(servepath)))
                {
                    myConn.Open();
                    OleDbCommand myCmd = new OleDbCommand();
                    myCmd.Connection = myConn;
                    // Drops the last character when a $ appears after the first character, so
                    // Data$ and Data both create a sheet named Data.
                    if (sheetName.LastIndexOf('$') > 0)
                    {
                        sheetName = sheetName.Substring(0, sheetName.Length - 1);
                    }

                    myCmd.CommandType = CommandType.Text;
                    // Lets the statement run for up to 3600 seconds.
                    myCmd.CommandTimeout = 3600;
                    StringBuilder builder = new StringBuilder();
                    // With cols {Id, Name} and coltypes {int, text} this builds CREATE TABLE
                    // [Data]([Id] int,[Name] text); the comma after the last column is removed
                    // before the closing bracket.
                    builder.Append("CREATE TABLE [" + sheetName + "](");
                    int j = 0;

                    foreach (string name in cols)
                    {

                        builder.Append("[" + name + "] " + coltypes[j] + ",");
                        j++;
                    }
                    builder = builder.Remove(builder.Length - 1, 1);
                    builder.Append(")");
                    myCmd.CommandText = builder.ToString();
                    myCmd.ExecuteNonQuery();
                    // CreateSheet never returns false; every failure reaches the caller as an
                    // exception.
                    return true;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 将数据集快速写入到excel文件的sheet表
        /// </summary>
        /// <param name="servepath">文件全名包含路勁</param>
        /// <param name="dt">数据集</param>
        ///<returns>--</returns>
        public static bool DataTable2Sheet(string servepath, DataTable dt)
        {
            try
            {
                // Uses the DataTable's TableName as the sheet name, with no splitting into
                // numbered sheets.
                return DataTable2Sheet(servepath, dt, dt.TableName);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 将数据集快速写入到excel文件的sheet表
        /// </summary>
        /// <param name="servepath">文件全名包含路勁</param>
        /// <param name="dt">数据集</param>
        /// <param name="maxrow">单个工作表数据量条数，大于这个数则追加N个相关工做表</param>
        ///<returns>--</returns>
        public static bool DataTable2Sheet(string servepath, DataTable dt, int maxrow)
        {
            try
            {
                // TableName is the base name, so with a positive maxrow the rows go to TableName1,
                // TableName2 and so on.
                return DataTable2Sheet(servepath, dt, dt.TableName, maxrow);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 将数据集快速写入到excel文件的sheet表
        /// </summary>
        /// <param name="servepath">文件全名包含路勁</param>
        /// <param name="dt">数据集</param>
        /// <param name="sheetName">指定待写文件表名称</param>
        ///<returns>--</returns>
        public static bool DataTable2Sheet(string servepath, DataTable dt, string sheetName)
        {
            try
            {
                // A maxrow of 0 sends every row to the single named sheet.
                return DataTable2Sheet(servepath, dt, sheetName, 0);
            }
            catch
            {
                throw;
            }

        }


        /// <summary>
        /// 将EasyTable(ET) 写入Excel文件
        /// </summary>
        /// <param name="servepath">文件全名包含路勁</param>
        /// <param name="dt">数据集</param>
        public static bool ET2Sheet(string servepath, DataTable dt)
        {
            // Always creates a sheet named after TableName without checking whether it already
            // exists, then inserts each row with its own INSERT on one connection. CreateSheet
            // opens its own separate connection while myConn is open.
            string sheetName = dt.TableName;
            if (sheetName.Trim() == "") throw new Exception("需要提供表名。");

            StringBuilder strSql = new StringBuilder();
            using (OleDbConnection myConn = new OleDbConnection(GetExcelConnectionStringByWrite(servepath)))
            {
                myConn.Open();
                OleDbCommand myCmd = new OleDbCommand();
                myCmd.Connection = myConn;

                string[] colstr = new string[dt.Columns.Count];
                string[] cols = new string[dt.Columns.Count];
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    colstr[i] = dt.Columns[i].ColumnName;
                    cols[i] = ConvertTypeToSheet(dt.Columns[i].DataType);
                }
                if (!CreateSheet(servepath, sheetName, colstr, cols))
                {
                    throw new Exception("在" + servepath + "上創建表" + sheetName + "失敗.");
                }

                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    StringBuilder colstrings = new StringBuilder(), typestrings = new StringBuilder();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        colstrings.Append("[" + dt.Columns[i].ColumnName + "]");
                        typestrings.Append(ConvertDataToSheet(dt.Columns[i].DataType, dt.Rows[j][i].ToString()));
                        if (i < dt.Columns.Count - 1)
                        {
                            colstrings.Append(",");
                            typestrings.Append(",");
                        }
                    }
                    // Each row gives a statement such as insert into [Data]( [Id],[Name]) values
                    // (1,'Ann'); strSql is emptied after execution so the same builder is reused
                    // for the next row.
                    myCmd.CommandText = strSql.Append(" insert into [" + sheetName + "]( ").Append(colstrings.ToString()).Append(") values (").Append(typestrings).Append(")").ToString();

                    myCmd.ExecuteNonQuery();
                    strSql.Remove(0, strSql.Length);
                }
                myConn.Close();
            }
            return true;
        }

        /// <summary>
        /// 将数据集快速写入到excel文件的sheet表
        /// </summary>
        /// <param name="servepath">文件全名包含路勁</param>
        /// <param name="dt">数据集</param>
        /// <param name="sheetName">指定待写文件表名称</param>
        /// <param name="maxrow">单个工作表数据量条数，大于这个数则追加N个相关工做表</param>
        /// <returns>--</returns>
        public static bool DataTable2Sheet(string servepath, DataTable dt, string sheetName, int maxrow)
        {
            try
            {
                // sheetName is compared with names from GetExcelSheetNames2List, which have the
                // trailing $ removed, so pass Data rather than Data$.
                if (sheetName.Trim() == "") throw new Exception("需要提供表名。");

                StringBuilder strSql = new StringBuilder();

                List<string> sheets = GetExcelSheetNames2List(servepath);
                if (sheets.Contains(sheetName))//指定工作表存在
                {
                    // With maxrow 0 the rows are appended to the existing sheet. With a positive
                    // maxrow they go to numbered sheets sheetName1, sheetName2 and so on, not to
                    // the existing sheet itself.
                    using (OleDbConnection myConn = new OleDbConnection(GetExcelConnectionStringByWrite(servepath)))
                    {
                        myConn.Open();
                        OleDbCommand myCmd = new OleDbCommand();
                        myCmd.Connection = myConn;
                        for (int j = 0; j < dt.Rows.Count; j++)
                        {
                            StringBuilder colstrings = new StringBuilder(), typestrings = new StringBuilder();
                            for (int i = 0; i < dt.Columns.Count; i++)
                            {
                                colstrings.Append("[" + dt.Columns[i].ColumnName + "]");
                                typestrings.Append(ConvertDataToSheet(dt.Columns[i].DataType, dt.Rows[j][i].ToString()));
                                if (i < dt.Columns.Count - 1)
                                {
                                    colstrings.Append(",");
                                    typestrings.Append(",");
                                }
                            }
                            if (maxrow == 0)//不需要追加工作表
                            {
                                myCmd.CommandText = strSql.Append(" insert into [" + sheetName + "]( ").Append(colstrings.ToString()).Append(") values (").Append(typestrings).Append(")").ToString();
                            }
                            else//工作表有数据量限制
                            {
                                string basename = sheetName;
                                // num is the 1-based ceiling of (j + 1) / maxrow. With maxrow 100,
                                // rows j = 0 to 99 give num 1, and j = 100 gives 101 / 100 + 1 =
                                // 2. IEEERemainder is zero exactly when j + 1 is a multiple of
                                // maxrow.
                                int num = (j + 1) / maxrow + (Math.IEEERemainder((j + 1), maxrow) == 0 ? 0 : 1);
                                string checksheetname = basename + num.ToString();
                                // A numbered sheet is created the first time a row falls into it.
                                // The list is then read again so that later rows of the same block
                                // find the sheet and skip creation.
                                if (!sheets.Contains(checksheetname))
                                {
                                    //重新获取一次Sheet
                                    sheets = GetExcelSheetNames2List(servepath);
                                    string[] colstr = new string[dt.Columns.Count];
                                    string[] cols = new string[dt.Columns.Count];
                                    for (int i = 0; i < dt.Columns.Count; i++)
                                    {
                                        colstr[i] = dt.Columns[i].ColumnName;
                                        cols[i] = ConvertTypeToSheet(dt.Columns[i].DataType);
                                    }

                                    if (!CreateSheet(servepath, checksheetname, colstr, cols))
                                    {
                                        throw new Exception("在" + servepath + "上創建表" + sheetName + "失敗.");
                                    }

                                    sheets = GetExcelSheetNames2List(servepath);

                                }
                                myCmd.CommandText = strSql.Append(" insert into [" + checksheetname + "]( ").Append(colstrings.ToString()).Append(") values (").Append(typestrings).Append(")").ToString();
                            }
                            // One INSERT runs per row in either branch; strSql is then emptied so
                            // the next row starts fresh.
                            myCmd.ExecuteNonQuery();
                            strSql.Remove(0, strSql.Length);
                        }
                        myConn.Close();
                    }
                }
                else//如果工作表不存在创建工作表再插入数据会提高速度
                {
                    // The column names and types are computed once, before the row loop. Sheets
                    // are created only when a row is inserted, so an empty DataTable creates no
                    // sheet at all.
                    using (OleDbConnection myConn = new OleDbConnection(GetExcelConnectionStringByWrite(servepath)))
                    {
                        myConn.Open();
                        OleDbCommand myCmd = new OleDbCommand();
                        myCmd.Connection = myConn;

                        string[] colstr = new string[dt.Columns.Count];
                        string[] cols = new string[dt.Columns.Count];
                        for (int i = 0; i < dt.Columns.Count; i++)
                        {
                            colstr[i] = dt.Columns[i].ColumnName;
                            cols[i] = ConvertTypeToSheet(dt.Columns[i].DataType);
                        }

                        for (int j = 0; j < dt.Rows.Count; j++)
                        {
                            StringBuilder colstrings = new StringBuilder(), typestrings = new StringBuilder();
                            for (int i = 0; i < dt.Columns.Count; i++)
                            {
                                colstrings.Append("[" + dt.Columns[i].ColumnName + "]");
                                typestrings.Append(ConvertDataToSheet(dt.Columns[i].DataType, dt.Rows[j][i].ToString()));
                                if (i < dt.Columns.Count - 1)
                                {
                                    colstrings.Append(",");
                                    typestrings.Append(",");
                                }
                            }
                            if (maxrow == 0)
                            {
                                // After the first creation the list is read again, so Contains
                                // succeeds for every later row and the sheet is created only once.
                                if (!sheets.Contains(sheetName))
                                {

                                    if (!CreateSheet(servepath, sheetName, colstr, cols))
                                    {
                                        throw new Exception("在" + servepath + "上創建表" + sheetName + "失敗.");
                                    }
                                    //重新获取一次Sheet
                                    sheets = GetExcelSheetNames2List(servepath);
                                }
                                myCmd.CommandText = strSql.Append(" insert into [" + sheetName + "]( ").Append(colstrings.ToString()).Append(") values (").Append(typestrings).Append(")").ToString();
                            }
                            else
                            {
                                string basename = sheetName;
                                // Same numbering as the branch above: rows 1 to maxrow go to
                                // sheetName1, the next maxrow rows to sheetName2, and so on.
                                int num = (j + 1) / maxrow + (Math.IEEERemainder((j + 1), maxrow) == 0 ? 0 : 1);
                                string checksheetname = basename + num.ToString();
                                if (!sheets.Contains(checksheetname))
                                {
                                    // Refills colstr and cols with the same values already set
                                    // before the loop.
                                    for (int i = 0; i < dt.Columns.Count; i++)
                                    {
                                        colstr[i] = dt.Columns[i].ColumnName;
                                        cols[i] = ConvertTypeToSheet(dt.Columns[i].DataType);
                                    }

                                    if (!CreateSheet(servepath, checksheetname, colstr, cols))
                                    {
                                        throw new Exception("在" + servepath + "上創建表" + sheetName + "失敗.");
                                    }
                                    //重新获取一次Sheet
                                    sheets = GetExcelSheetNames2List(servepath);
                                }
                                myCmd.CommandText = strSql.Append(" insert into [" + checksheetname + "]( ").Append(colstrings.ToString()).Append(") values (").Append(typestrings).Append(")").ToString();
                            }
                            myCmd.ExecuteNonQuery();
                            strSql.Remove(0, strSql.Length);
                        }
                        myConn.Close();
                    }
                }
                return true;
            }
            catch
            {
                throw;
            }
        }



    }

    /// <summary>
    /// 监视器
    /// </summary>
    public class Mywatch
    {
        /// <summary>
        /// Per-generation collection counts, sized GC.MaxGeneration + 1 so that index i holds
        /// generation i; Start fills gcCount and Stop fills gcNewCount.
        /// </summary>
        private int[] gcCount = new int[GC.MaxGeneration + 1];
        private int[] gcNewCount = new int[GC.MaxGeneration + 1];
        /// <summary>
        /// Stays null until Start, so ShowInfo before Start throws NullReferenceException at
        /// sw.Elapsed, while Stop alone tolerates the null.
        /// </summary>
        private System.Diagnostics.Stopwatch sw = null;
        /// <summary>
        /// Heap sizes in bytes from GC.GetTotalMemory, read by Start and by Stop.
        /// </summary>
        private long memory = 0;
        private long newMemory = 0;
        private string name = "";
        /// <summary>
        /// 信息
        /// </summary>
        public string Info = "";

        public Mywatch()
        {

        }

        public Mywatch(string n)
        {
            name = n;
        }
        public void Start()
        {
            // A forced full collection first removes garbage left by earlier work, so the counts
            // and memory readings that follow reflect the timed task.
            GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
            for (int i = 0; i <= GC.MaxGeneration; i++)
                gcCount[i] = GC.CollectionCount(i);
            sw = new System.Diagnostics.Stopwatch();
            sw.Start();
            // Memory is read with forceFullCollection false, after the stopwatch starts, so taking
            // the reading does not itself trigger a collection.
            memory = GC.GetTotalMemory(false);
        }
        public void Stop()
        {
            if (sw != null)
            {
                sw.Stop();
            }
            // newMemory can be lower than memory if a collection ran during the task, which makes
            // the growth shown by ShowInfo negative.
            newMemory = GC.GetTotalMemory(false);
            for (int i = 0; i <= GC.MaxGeneration; i++)
                gcNewCount[i] = GC.CollectionCount(i);
        }


        /// <summary>
        /// Overwrites name. Runs the action times times, passing taskName each time, between Start
        /// and ShowInfo; a times of 0 or less runs nothing but still produces a report.
        /// </summary>
        public void RunAction(Action<string> action, string taskName, int times)
        {
            name = taskName;
            Start();

            for (int i = 0; i < times; i++)
            {
                action.Invoke(taskName);
            }

            ShowInfo();
        }

        /// <summary>
        /// Runs once with an empty task name.
        /// </summary>
        public void RunAction(Action<string> action)
        {
            RunAction(action, "", 1);
        }

        public void RunAction(Action<string> action, string taskName)
        {
            RunAction(action, taskName, 1);
        }


        public string ShowInfo()
        {
            // Stops the measurement itself. A second call stops again and re-reads memory and
            // counts, but keeps the values from Start.
            Stop();

            Info = "任务名:     " + name + "\r\n耗时:      " + sw.Elapsed.ToString() + "\r\n";
            // Growth is divided by 1000, not 1024, with integer truncation: 2,500,700 bytes shows
            // as 2500k.
            Info += "内存增长:    " + ((newMemory - memory) / 1000).ToString() + "k" + "\r\n";
            for (int i = 0; i < gcCount.Length; i++)
            {

                // For each generation, the number of collections that ran between Start and Stop,
                // for example Gen0 : 3.
                Info += "Gen" + i + " :         " + (gcNewCount[i] - gcCount[i]) + "\r\n";
            }
            // The report is both written to the console and kept in Info.
            Console.WriteLine(Info);
            return Info;
        }
    }

    public class ServerInfo
    {
        /// <summary>
        /// Builds a new dictionary on each call with fixed keys. The values are strings, except
        /// ProcessorCount and TickCount, which are boxed ints.
        /// </summary>
        public static Dictionary<string, object> GetServerInfo()
        {
            Dictionary<string, object> serverInfo = new Dictionary<string, object>();
            serverInfo.Add("MachineName", Environment.MachineName);
            serverInfo.Add("OSVersion", Environment.OSVersion.VersionString);
            serverInfo.Add("NetVersion", Environment.Version.ToString());
            serverInfo.Add("ProcessorCount", Environment.ProcessorCount);
            // Environment.TickCount turns negative after about 24.9 days; masking with
            // Int32.MaxValue clears the sign bit, so the value stays non-negative and restarts
            // from zero.
            serverInfo.Add("TickCount", (Environment.TickCount & Int32.MaxValue));//开机总时间(毫秒)
            // BaseDirectory is where the application was loaded from, while CurrentDirectory can
            // be changed while the program runs.
            serverInfo.Add("CurrentDomain", AppDomain.CurrentDomain.BaseDirectory);
            serverInfo.Add("CurrentDirectory", Environment.CurrentDirectory);
            serverInfo.Add("SystemDirectory", Environment.SystemDirectory);
            serverInfo.Add("UserName", Environment.UserName);
            // InstalledUICulture is the culture installed with the operating system, not the
            // current thread's culture.
            serverInfo.Add("CultureName", System.Globalization.CultureInfo.InstalledUICulture.Name);
            serverInfo.Add("CultureNativeName", System.Globalization.CultureInfo.InstalledUICulture.NativeName);
            serverInfo.Add("CultureEnglishName", System.Globalization.CultureInfo.InstalledUICulture.EnglishName);
            return serverInfo;
        }
    }
    /// <summary>
    /// 字符串拼接
    /// </summary>
    public class TextBuilder
    {
        /// <summary>
        /// Each indent level is four spaces.
        /// </summary>
        string tab = "    ";
        /// <summary>
        /// Public and cumulative: every append adds to it, and nothing here ever clears it.
        /// </summary>
        public StringBuilder str = new StringBuilder();


        /// <summary>
        /// 添加文本
        /// </summary>
        /// <param name="text">文本</param>
        /// <param name="tabNum">Tab缩进数</param>
        /// <returns></returns>
        public string AppendText(string text, int tabNum)
        {
            // A zero or negative tabNum adds no indent. The return value is the whole accumulated
            // text, not only this piece; after AppendText("a", 1) and AppendText("b", 0) it is
            // four spaces followed by ab.
            if (tabNum > 0)
            {
                for (int i = 0; i < tabNum; i++)
                {
                    str.Append(tab);
                }
            }
            str.Append(text);
            return str.ToString();
        }

        /// <summary>
        /// 添加文本且换行
        /// </summary>
        /// <param name="text">文本</param>
        /// <param name="tabNum">Tab缩进数</param>
        /// <returns></returns>
        public string AppendLineText(string text, int tabNum)
        {
            AppendText(text, tabNum);
            // Ends lines with \r\n whatever the platform.
            str.Append("\r\n");
            return str.ToString();
        }



        public override string ToString()
        {
            return str.ToString();
        }

    }
}
