/*
 * Covers the shared library helpers: daily log files with an immediate and a queued logger, DES
 * round trips, Excel connection strings and cell value conversion, DataTable and object
 * conversion, the HTTP utility functions, two TextBuilder classes, Mywatch timing and ServerInfo.
 * Several expected values come from the test configuration, such as the lazy logging settings, the
 * log level and MappingPath.
 */
using End.DataCore;
using End.DataCore.Encryption;
using End.DataCore.Log;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Threading;
using Xunit;

namespace Tests
{
    public class LibTests
    {
        [Fact]
        public void LogsGoToDailyFiles()
        {
            // The log file name comes from the base directory and today's local date in yyyyMMdd
            // form.
            string file = AppDomain.CurrentDomain.BaseDirectory + "/logs/log_" + DateTime.Now.ToString("yyyyMMdd") + ".log";
            // A fresh tag makes every text searched for unique to this run, so lines from earlier
            // runs in the same daily file cannot match.
            string tag = Guid.NewGuid().ToString("N");
            ILog tiny = LogManager.GetTinyLogger("tiny");
            tiny.Info("info" + tag);
            tiny.Debug("debug" + tag);
            // The tiny logger's line is read right away with no waiting, so it must already be in
            // the file when Info returns.
            Assert.Contains("[Info]:[tiny]info" + tag, File.ReadAllText(file));

            // LazyLog=1：先入队，后台线程每 LazyLogInterval 秒写一次
            ILog log = LogManager.GetLogger();
            Assert.Equal("LazyLog", log.GetType().Name);
            log.Error("lazy" + tag);
            log.Debug("lazydebug" + tag);
            string text = "";
            // Polls up to 50 times at 100 ms, about five seconds, for the queued line to be
            // written.
            for (int i = 0; i < 50 && !text.Contains("lazy" + tag); i++)
            {
                Thread.Sleep(100);
                text = File.ReadAllText(file);
            }
            Assert.Contains("[Error]:lazy" + tag, text);
            // LogLevel=3：Debug 不写入文件
            Assert.DoesNotContain("debug" + tag, text);
        }

        [Fact]
        public void DesEncryptsAndDecrypts()
        {
            // A fixed plaintext must always give the same ciphertext, which pins the key and the
            // output encoding.
            Assert.Equal("lm/AkrJs9ZLf6WdQNCVF2w==", DESEncrytion.Encrypt("3_0_0_0_0"));
            Assert.Equal("tester_密码_1", DESEncrytion.Decrypt(DESEncrytion.Encrypt("tester_密码_1")));
            // Input that is not valid base64 yields an empty string instead of an exception.
            Assert.Equal("", DESEncrytion.Decrypt("not base64!"));
        }

        [Fact]
        public void ExcelHelpersWithoutOleDb()
        {
            // Only the file extension counts: the dot in the directory name "a.b" is ignored, and
            // the extension check ignores case, so ".XLSX" matches.
            Assert.False(MyExcel.IsExcel2007(@"C:\a.b\r.xls"));
            Assert.True(MyExcel.IsExcel2007("/tmp/r.XLSX"));
            // Extensions other than xls and xlsx are rejected with a plain Exception.
            Assert.Throws<Exception>(() => MyExcel.GetExcelConnectionString("r.csv"));
            // With the flag set, the extended properties include HDR=NO; with it cleared, as in
            // the next line, the HDR part is left out.
            Assert.Equal("Provider=Microsoft.Jet.OleDb.4.0;data source=r.xls;Extended Properties='Excel 8.0; HDR=NO; IMEX=1'", MyExcel.GetExcelConnectionString("r.xls", true));
            Assert.Equal("Provider=Microsoft.Ace.OleDb.12.0;data source=r.xlsx;Extended Properties='Excel 12.0;  IMEX=1'", MyExcel.GetExcelConnectionString("r.xlsx", false));
            Assert.Equal("Provider=Microsoft.Ace.OleDb.12.0;data source=r.xlsx;Extended Properties='Excel 12.0;'", MyExcel.GetExcelConnectionStringByWrite("r.xlsx"));
            // An empty value for a numeric column turns into "0".
            Assert.Equal("0", MyExcel.ConvertDataToSheet(typeof(long), ""));
            Assert.Equal("12.5", MyExcel.ConvertDataToSheet(typeof(decimal), "12.5"));
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Under de-DE, 1.5.ToString() gives "1,5", and the converter must still produce "1.5";
            // the original culture is restored in finally so later code on this thread is
            // unaffected.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Assert.Equal("1.5", MyExcel.ConvertDataToSheet(typeof(double), 1.5.ToString()));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
            // Strings are wrapped in single quotes, and any quote inside them is doubled.
            Assert.Equal("'O''Brien'", MyExcel.ConvertDataToSheet(typeof(string), "O'Brien"));
            // Both long and decimal map to the double sheet type, while DateTime maps to text.
            Assert.Equal("double", MyExcel.ConvertTypeToSheet(typeof(long)));
            Assert.Equal("double", MyExcel.ConvertTypeToSheet(typeof(decimal)));
            Assert.Equal("text", MyExcel.ConvertTypeToSheet(typeof(DateTime)));

            // 只换掉本线程 MainServer 会话的提供者，这里不建连接
            IDbAction db = DbSessionFactory.GetDbSession();
            IDbProvider old = db.BaseAction.DbProvider;
            try
            {
                // GetExcelDB hands back the same session object with its provider switched to
                // OleDb, which is why the old provider is restored in finally.
                Assert.Same(db, DBCommon.GetExcelDB("r.xls"));
                Assert.Equal(DBCommon.DBType_OleDB, db.BaseAction.DbProvider.DbTypeString);
                Assert.EndsWith("Data Source=r.xls;Extended Properties='Excel 8.0;HDR=Yes;IMEX=2'", db.BaseAction.DbProvider.DbConnectString);
            }
            finally
            {
                db.BaseAction.DbProvider = old;
            }
        }

        [Fact]
        public void DataUtilHelpers()
        {
            // Uppercase hex of the standard MD5 digest of "abc".
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", Util.GetMd5("abc"));
            Assert.Equal("中文a", Util.ConvertUnicodeStringToChinese("\\u4e2d\\u6587a"));
            // 86,400,000 ms after the Unix epoch is one day later, and the result is expressed in
            // local time.
            Assert.Equal(new DateTime(1970, 1, 2, 0, 0, 0, DateTimeKind.Utc).ToLocalTime(), Util.ConvertToDatetime(86400000L));
            // The long and double overloads give the same moment for the same number of
            // milliseconds.
            Assert.Equal(Util.ConvertToDatetime(1700000000000L), Util.ConvertToDatetime(1700000000000d));
            // GetTime reads its string as seconds, so "90" becomes 90 seconds after the local
            // epoch.
            Assert.Equal(TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(90), Util.GetTime("90"));
            Assert.Equal("/maps", Util.GetAppSettingValueByKey("MappingPath"));
            Assert.Equal("x", Util.GetAppSettingValueByKeyNullDefault("NoSuchKey", "x"));
            Assert.False(Util.ShowSql.Value);

            DataTable dt = new DataTable();
            dt.Columns.Add("Id", typeof(int));
            dt.Columns.Add("Tag");
            dt.Rows.Add(1, "a");
            dt.Rows.Add(1, "b");
            dt.Rows.Add(2, "c");
            // All three rows are kept, and each dictionary lacks the named column, leaving only
            // Id.
            List<Dictionary<string, object>> rows = Util.DataTableToDic(dt, "Tag");
            Assert.Equal(3, rows.Count);
            Assert.Equal(new[] { "Id" }, rows[0].Keys);
            // Rows are grouped by Id: the two rows with Id 1 merge, so Tag becomes the list [a,
            // b], while Id 2 has only one row and keeps the plain value "c".
            List<Dictionary<string, object>> merged = Util.MergerTableToDic(dt, "Id");
            Assert.Equal(2, merged.Count);
            Assert.Equal(new object[] { "a", "b" }, (List<object>)merged[0]["Tag"]);
            Assert.Equal("c", merged[1]["Tag"]);
            // Passing "name" makes the dictionary hold just that key.
            Assert.Equal(new[] { "name" }, Util.ObjToDic(Player.Of("ann", 5), "name").Keys);
        }

        [Fact]
        public void HttpUtilTextBuilderWatchAndServerInfo()
        {
            string html = "<form><input type=\"hidden\" name=\"t\" value=\"abc\" /></form>";
            Assert.Equal("abc", End.HttpHelper.Util.GetInputValueByName("t", html));
            // A missing input name yields an empty string, not null.
            Assert.Equal("", End.HttpHelper.Util.GetInputValueByName("x", html));
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", End.HttpHelper.Util.GetMd5Str("abc"));
            Assert.Matches("^[A-Za-z]{8}$", End.HttpHelper.Util.GetRandomStr(8));
            Assert.Matches("^[0-9]{6}$", End.HttpHelper.Util.GetRandomNum(6));
            Assert.Equal("中", End.HttpHelper.Util.ConvertUnicodeStringToChinese("\\u4E2D"));
            CookieContainer cc = new CookieContainer();
            cc.Add(new Cookie("SID", "v1", "/", "127.0.0.1"));
            // The cookie is stored as "SID" and looked up as "sid", so the key lookup ignores
            // case.
            Assert.Equal("v1", End.HttpHelper.Util.GetCookieValueByKey("sid", cc));

            End.DataCore.CodeGen.TextBuilder code = new End.DataCore.CodeGen.TextBuilder();
            code.AppendText("a", 1);
            // Level 1 indents by four spaces; AppendLineText adds "b" and a CRLF at level 0 and
            // returns the whole buffer, giving "    ab\r\n".
            Assert.Equal("    ab\r\n", code.AppendLineText("b", 0));
            TextBuilder text = new TextBuilder();
            text.AppendText("a", 1);
            Assert.Equal("    ab\r\n", text.AppendLineText("b", 0));

            Mywatch w = new Mywatch();
            int n = 0;
            // RunAction calls the action the given number of times, three here, and records the
            // timing under the task name.
            w.RunAction(s => n++, "job", 3);
            Assert.Equal(3, n);
            Assert.StartsWith("任务名:     job\r\n耗时:", w.Info);
            Assert.Contains("Gen0 :", w.Info);

            Dictionary<string, object> info = ServerInfo.GetServerInfo();
            Assert.Equal(Environment.MachineName, info["MachineName"]);
            Assert.Equal(AppDomain.CurrentDomain.BaseDirectory, info["CurrentDomain"]);
            // TickCount is stored as an int and must not be negative.
            Assert.True((int)info["TickCount"] >= 0);
        }
    }
}
