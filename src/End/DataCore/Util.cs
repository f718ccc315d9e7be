using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Data;
namespace End.DataCore
{
	public class Util
	{
		private static bool? _showSql;

		/// <summary>
		/// Read once from the ShowSql app setting and then cached; only "1" means true, and a
		/// missing key means false. Assigning null makes the next get read the setting again.
		/// </summary>
		public static bool? ShowSql
		{
			get
			{
				if (_showSql.HasValue)
					return _showSql;

				string showSql = GetAppSettingValueByKeyNullDefault("ShowSql", "0");
				_showSql=showSql=="1";
				return _showSql;
			}
			set
			{
				_showSql = value;
			}
		}

		#region 判断请求是来自web 还是 winform

		/// <summary>   
		///  判断请求是来自web 还是 winform 
		/// </summary>   
		/// <returns>true为web false为winform</returns>   
		public static bool IsWeb()
		{
			bool IsWeb = false;
			AppDomain currentDomain = System.AppDomain.CurrentDomain;

			try
			{
				// HttpContext is checked only when the domain shadow-copies assemblies. Outside a
				// request HttpContext.Current is null, GetType throws, and the empty catch leaves
				// the result false.
				if (currentDomain.ShadowCopyFiles)
				{
					IsWeb = System.Web.HttpContext.Current.GetType() != null;
				}
			}
			catch { }

			return IsWeb;
		}

		#endregion 


		#region 返回當前程序所在的物理路徑
		/// <summary>
		/// 返回當前程序所在的物理路徑
		/// </summary>
		/// <returns>字符串</returns>
		public static string GetCurrentDirectory()
		{
			return System.AppDomain.CurrentDomain.BaseDirectory;
		}
		#endregion

		#region 取Config.Web.Config配值
		/// <summary>
		/// 取Config.Web.Config配值
		/// </summary>
		/// <param name="key">appSettings中的鍵</param>
		/// <returns>appSettings中匹配鍵的值</returns>
		public static string GetAppSettingValueByKey(string key)
		{
			try
			{
				// A missing key gives null; the catch returns an empty string only when reading
				// the configuration itself throws.
				return System.Configuration.ConfigurationManager.AppSettings[key];
			}
			catch
			{
				return "";
			}
		}
		#endregion

		public static string GetAppSettingValueByKey(string key, string defaultValue)
		{
			return GetAppSettingValueByKeyNullDefault(key,defaultValue);	
		}

		public static string GetAppSettingValueByKeyNullDefault(string key, string defaultValue)
		{
			// A key that is present with an empty value returns the empty string, not the default.
			string value = System.Configuration.ConfigurationManager.AppSettings[key];
			if (value==null)
				return defaultValue;
			return value;
		}
		public static DateTime GetTime(string timeStamp)
		{
			DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
			// Appending seven zeros turns seconds into 100-nanosecond ticks: "90" becomes
			// 900000000 ticks, 90 seconds after the epoch. Text that is not digits throws
			// FormatException.
			long lTime = long.Parse(timeStamp + "0000000");
			TimeSpan toNow = new TimeSpan(lTime);
			return dtStart.Add(toNow);
		}

		public static DateTime ConvertToDatetime(double  millis)
		{
			DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
			// The value is taken as milliseconds, like the long overload.
			long lTime = (long)(millis * TimeSpan.TicksPerMillisecond);
			TimeSpan toNow = new TimeSpan(lTime);
			return startTime.Add(toNow).ToLocalTime();
		}

		//从毫秒转
        static DateTime _DefaultTime = new DateTime(1970, 1, 1);
		public static DateTime ConvertToDatetime(long millis)
		{
			// The epoch has unspecified kind, which ToLocalTime treats as UTC; 86400000 gives
			// 1970-01-02 00:00 UTC, shown in local time.
			return _DefaultTime.AddMilliseconds(millis).ToLocalTime();
		}

		public static string GetMd5(string str)
		{
			StringBuilder build = new StringBuilder();
			MD5 md5 = MD5.Create();
			Byte[] buffer = md5.ComputeHash(Encoding.UTF8.GetBytes(str));
			// X2 writes two uppercase hex digits per byte, giving 32 characters for the 16-byte
			// hash.
			for (int i = 0; i < buffer.Length; i++) { build.Append(buffer[i].ToString("X2")); }
			return build.ToString();
		}

		static Regex reUniCode = new Regex(@"\\u[0123456789abcdef]{4}", RegexOptions.IgnoreCase);

		public static string ConvertUnicodeStringToChinese(string unicodeString)
		{
			if (string.IsNullOrEmpty(unicodeString)) return string.Empty;
			string outStr = unicodeString;
			MatchCollection matchStr = reUniCode.Matches(unicodeString);
			foreach (Match matchItem in matchStr)
			{
				outStr = outStr.Replace(matchItem.Value, ConvertUnicodeStringToChar(matchItem.Value).ToString());
			}
			return outStr;
		}

		private static char ConvertUnicodeStringToChar(string str)
		{
			return (char)int.Parse(str.Remove(0, 2), System.Globalization.NumberStyles.HexNumber);
		}

		#region DataTable To Dic

		public static List<Dictionary<string, object>> DataTableToDic(DataTable dt)
		{
			return DataTableToDic(dt, "");
		}

		public static List<Dictionary<string, object>> DataTableToDic(DataTable dt, string excludeColumn)
		{
			if (dt == null) return null;
			List<Dictionary<string, object>> result = new List<Dictionary<string, object>>();
			foreach (DataRow row in dt.Rows)
			{
				result.Add(DataRowToDic(row, excludeColumn));
			}
			return result;
		}

		public static Dictionary<string, object> DataRowToDic(DataRow row)
		{
			return DataRowToDic(row, "");
		}

		public static Dictionary<string, object> DataRowToDic(DataRow row, string excludeColumn)
		{
			List<string> excList = new List<string>();
			if (!string.IsNullOrEmpty(excludeColumn))
			{
				// Excluded names are matched exactly and case-sensitively, without trimming, so
				// "A, B" excludes A and " B".
				excList.AddRange(excludeColumn.Split(','));
			}
			Dictionary<string, object> rowValues = new Dictionary<string, object>();
			foreach (DataColumn dc in row.Table.Columns)
			{
				if (excList.Contains(dc.ColumnName)) continue;
				// Values are stored as they are in the row, so empty cells arrive as DBNull.Value.
				rowValues.Add(dc.ColumnName, row[dc]);
			}
			return rowValues;
		}
		#endregion

		#region obj To Dic
		public static List<Dictionary<string, object>> ListToDic(List<ModelBase.ObjBase> list)
		{
			return ListToDic(list, "");
		}

		public static List<Dictionary<string, object>> ListToDic(List<ModelBase.ObjBase> list, string fieldsStr)
		{
			List<string> fieldList = new List<string>();
			if (!string.IsNullOrEmpty(fieldsStr))
			{
				string[] fields = fieldsStr.Split(',');
				fieldList.AddRange(fields);
			}
			List<Dictionary<string, object>> result = new List<Dictionary<string, object>>();
			// A null list gives an empty list, whereas DataTableToDic returns null for a null
			// table.
			if (list == null) return result;
			foreach (var item in list)
			{
				result.Add(item.ToDic(fieldList));
			}
			return result;
		}

		public static Dictionary<string, object> ObjToDic(ModelBase.ObjBase obj)
		{
			return ObjToDic(obj, "");
		}

		public static List<Dictionary<string, object>> ToList<T>(List<T> list) where T : ModelBase.ObjBase
		{
			List<Dictionary<string, object>> dicList = new List<Dictionary<string, object>>();
			foreach (T item in list)
			{
				dicList.Add(item.ToDicForExcludeColumn());
			}
			return dicList;
		}

		public static Dictionary<string, object> ObjToDic(ModelBase.ObjBase obj, string fieldsStr)
		{
			List<string> fieldList = new List<string>();
			if (!string.IsNullOrEmpty(fieldsStr))
			{
				string[] fields = fieldsStr.Split(',');
				fieldList.AddRange(fields);
			}
			return obj.ToDic(fieldList);
		}

		/// <summary>
		/// convert dataTable to (List) does not repeat
		/// </summary>
		public static List<Dictionary<string, object>> MergerTableToDic(DataTable dt, string mergerColumns)
		{
			if (dt == null) return null;
			List<string> mergerColumnList = new List<string>();
			// mergerColumns must not be null. Blank and repeated names are dropped, and only the
			// first remaining name is the grouping key.
			string[] columnArr = mergerColumns.Split(',');
			foreach (string columnName in columnArr)
			{
				if (!string.IsNullOrEmpty(columnName) && !mergerColumnList.Contains(columnName))
				{
					mergerColumnList.Add(columnName);
				}
			}
			if (mergerColumnList.Count == 0) return null;
			Dictionary<string, Dictionary<string, object>> result = new Dictionary<string, Dictionary<string, object>>();
			string key = "";
			foreach (DataRow row in dt.Rows)
			{
				Dictionary<string, object> rowValues = new Dictionary<string, object>();
				foreach (DataColumn dc in row.Table.Columns)
				{
					rowValues.Add(dc.ColumnName, row[dc]);
				}
				if (!rowValues.ContainsKey(mergerColumnList[0])) continue;
				key = rowValues[mergerColumnList[0]].ToString();
				Dictionary<string, object> finalValuesDic = rowValues;
				// Rows that share a key fold into the first row's dictionary. Merge columns keep
				// their first value, and every other column becomes a growing List<object>; rows
				// (Id 1, Tag a), (Id 1, Tag b) and (Id 1, Tag c) merged on Id give Id 1, Tag [a,
				// b, c].
				if (result.ContainsKey(key))
				{
					finalValuesDic = result[key];
					foreach (var item in rowValues)
					{
						List<object> valueList = new List<object>();
						if (!mergerColumnList.Contains(item.Key))
						{
							if (finalValuesDic[item.Key] != null)
							{
								valueList.Add(finalValuesDic[item.Key]);
							}
							if (finalValuesDic[item.Key] is List<object>)
							{
								valueList = finalValuesDic[item.Key] as List<object>;
							}
							valueList.Add(item.Value);
							finalValuesDic[item.Key] = valueList;
						}
					}
					result.Remove(key);
				}
				result.Add(key, finalValuesDic);
			}
			List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
			foreach (var item in result)
			{
				list.Add(item.Value);
			}
			return list;
		}
		#endregion
	}
}
