/*
 * 资源表：程序目录 Res 下每张表一个 UTF-8 文本文件，每行一条记录，Tab 分隔，
 * 第一列是键，其余依次是第 0、1、2… 列；# 开头的行和空行跳过。首次用到时加载。
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace End.EVTANIACore.ResService
{
    public class DBTable
    {
        public Dictionary<string, List<object>> Data = new Dictionary<string, List<object>>();
    }

    public static class ResManager
    {
        public static string ResPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Res");
        private static Dictionary<string, DBTable> tables = new Dictionary<string, DBTable>();

        public static DBTable GetDBByName(string table)
        {
            lock (tables)
            {
                DBTable db;
                if (!tables.TryGetValue(table, out db))
                {
                    db = new DBTable();
                    string file = Path.Combine(ResPath, table + ".txt");
                    if (File.Exists(file))
                    {
                        foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
                        {
                            if (line.Trim().Length == 0 || line.StartsWith("#")) continue;
                            string[] cols = line.Split('\t');
                            db.Data[cols[0]] = new List<object>(cols).GetRange(1, cols.Length - 1);
                        }
                    }
                    tables[table] = db;
                }
                return db;
            }
        }

        public static List<object> GetDataByKey(string table, string key)
        {
            List<object> row;
            return GetDBByName(table).Data.TryGetValue(key, out row) ? row : null;
        }
    }
}
