/*
 * Represents one table row as a set of named Column objects, indexed by name in Columns, with key
 * columns mirrored in Keys, and tracks whether anything changed. Each column added is subscribed
 * so that its EModified event sets the object-level IsModified flag. InitData and DirtyData reset
 * or force that state across all columns. Values are read and written by case-insensitive name,
 * and ToDic / ToDicForExcludeColumn turn the columns into plain dictionaries by including or
 * excluding listed names. Clone rebuilds a separate object from cloned columns, and GetObj loads a
 * row through the session returned by DbSessionFactory.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace End.DataCore.ModelBase
{
    /// <summary>
    /// ORM实体基类
    /// </summary>
    [Serializable]
    public class ObjBase : ICloneable
    {
       
        /// <summary>
        /// 数据是否被修改过
        /// </summary>
        public bool IsModified { get { return _isModified; } set { _isModified = value; } }


        /// <summary>
        /// Keyed by Column.Name with the default case-sensitive comparer, so "Id" and "ID" can both
        /// be present as separate columns.
        /// </summary>
        private Dictionary<String, Column> _columns = new Dictionary<string, Column>();
        private bool _isModified = false;
        /// <summary>
        /// Holds the columns whose IsKey was true when they were added; they are the same Column
        /// instances held in _columns.
        /// </summary>
        private Dictionary<String, Column> _keys = new Dictionary<string, Column>();

        /// <summary>
        /// 主键列表
        /// </summary>
        public Dictionary<String, Column> Keys { get { return _keys; } }
        /// <summary>
        /// 所有列
        /// </summary>
        public Dictionary<String, Column> Columns { get { return _columns; } }

        /// <summary>
        /// 添加一列
        /// </summary>
        /// <param name="col"></param>
        public void AddColumn(Column col)
        {
            // A column whose name is already present is not replaced and not subscribed again, so
            // adding the same name twice keeps the first Column object.
            if(!Columns.ContainsKey(col.Name))
            {
                Columns.Add(col.Name, col);
                // Any later change reported by this column marks the whole object as modified
                // through col_EModified.
                col.EModified += new EventHandler(col_EModified);
            }

            // Only columns flagged IsKey go into Keys, and a name already in Keys is ignored.
            if (col.IsKey && !_keys.ContainsKey(col.Name))
            {
                _keys.Add(col.Name, col);
            }
        }
        /// <summary>
        /// 添加一列
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="columnType"></param>
        public void AddColumn(string columnName,ColumnType columnType)
        {
            Column col = new Column(columnName,columnType);
            AddColumn(col);
        }
        /// <summary>
        /// 添加一列
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <param name="columnType">类型：ColumnType.Date;ColumnType.Double;ColumnType.Int;ColumnType.Long;ColumnType.String（如：ColumnType.Date）</param>
        public void AddColumn(string columnName, string columnType)
        {
            Column col =null;
            // The type must be given with its full "ColumnType." prefix and exact casing; "Int" or
            // "columntype.int" matches no case and leaves col null.
            switch(columnType)
            {
                case "ColumnType.Date":
                    col = new Column(columnName, ColumnType.Date);
                    break;
                case "ColumnType.Double":
                    col = new Column(columnName, ColumnType.Double);
                    break;
                case "ColumnType.Int":
                    col = new Column(columnName, ColumnType.Int);
                    break;
                case "ColumnType.Long":
                    col = new Column(columnName, ColumnType.Long);
                    break;
                case "ColumnType.String":
                    col = new Column(columnName, ColumnType.String);
                    break;
            }
            if(col==null)
            {
                // Thrown for any unknown type string before anything is added, so a failed call
                // leaves the object unchanged.
                throw new Exception("列类型不存在！ColumnType.String;ColumnType.Int;ColumnType.Date;ColumnType.Long");
            }
            AddColumn(col);
        }
        /// <summary>
        /// 添加一个带有初始值的列，值会同时赋予旧值与新值
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        public void AddColumnWithValue(string columnName,object value)
        {
            // The value is assigned before AddColumn attaches the handler, so setting it here
            // cannot mark this object as modified.
            Column col = new Column(columnName);
            col.Value = value;
            AddColumn(col);
        }

        private void col_EModified(object sender, EventArgs e)
        {
            // Only ever sets the flag; it is cleared only by InitData or by the IsModified setter.
            IsModified = true;
        }

        private string _tableName;
        /// <summary>
        /// 主表名
        /// </summary>
        public string TableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tName"></param>
        public ObjBase(string tName)
        {
            TableName = tName;
            
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public ObjBase()
        {
            
        }

        /// <summary>
        /// 初始化数据状态：所有的列状态设为未修改，旧值等于新值。调用些方法后，数据直接为未修改状态。
        /// </summary>
        public void InitData()
        {
            // Each current Value becomes the OldValue baseline, and the column flags and the
            // object flag are all cleared.
            foreach(Column c in Columns.Values)
            {
                c.IsModified = false;
                c.OldValue = c.Value;
            }
            IsModified = false;
        }
        /// <summary>
        /// 设置为脏数据,一般用此来使对象可保存
        /// </summary>
        public void DirtyData()
        {
            // Marks every column as well as the object, so CopyTo, which copies only modified
            // columns, will copy every one.
            foreach (Column c in Columns.Values)
            {
                c.IsModified = true;                
            }
            IsModified = true;
        }

        /// <summary>
        /// 类克隆方法：返回一个新的深度克隆的对象
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // The copy is always a plain ObjBase, whatever the runtime type of this object, and it
            // gets its own Columns and Keys dictionaries.
            ObjBase o = new ObjBase();
            o.TableName = TableName;
            // Copied before the columns are added; AddColumn never touches IsModified, so the flag
            // keeps its value.
            o.IsModified = IsModified;
            foreach (Column c in Columns.Values)
            {
                // Each cloned column is re-added so it is subscribed to the copy's handler and
                // registered again in the copy's Keys.
                o.AddColumn((Column)c.Clone());
            }
            return o;
        }

        /// <summary>
        /// 根据Id获取数据对象
        /// </summary>
        /// <param name="t"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        protected virtual object GetObj(Type t,string id)
        {         
            // Loads through the session's ModelAction, passing the target type and id unchanged;
            // any failure comes from that call.
            IDbAction session = DbSessionFactory.GetDbSession();
            return session.ModelAction.GetObjByID(t,id);
        }

        /// <summary>
        /// 按名设置某个字段的值
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        public void SetValue(string columnName,object value)
        {
            foreach (Column c in Columns.Values)
            {
                // Compares upper-cased names, so "userid" matches "UserId". Every matching column
                // is set, which matters when names differ only by case. A null columnName throws
                // on ToUpper.
                if (columnName.ToUpper().Equals(c.Name.ToUpper()))
                {
                    c.Value = value;
                }
            }
        }
        
        /// <summary>
        /// 按名获取某个字段的值
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public object GetValue(string columnName)
        {
            // Returns the first case-insensitive match in dictionary order, or null when no column
            // matches; a missing column and a column holding null look the same to the caller.
            foreach (Column c in Columns.Values)
            {
                if (columnName.ToUpper().Equals(c.Name.ToUpper()))
                {
                    return c.Value ;
                }
            }
            return null;
        }
        /// <summary>
        /// 按指定类型返回某个字段的值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public T GetValue<T>(string columnName)
        {
            foreach (Column c in Columns.Values)
            {
                if (columnName.ToUpper().Equals(c.Name.ToUpper()))
                {
                    // This is a direct unboxing cast: an int value read as long throws
                    // InvalidCastException, and a null value throws when T is a value type.
                    return (T)c.Value;
                }
            }
            // No matching column yields default(T), e.g. 0 for int, which cannot be told apart
            // from a stored zero.
            return default(T);
        }

        /// <summary>
        /// 按指定列转换成一个HashTable,支持","分割，为空时返回所有列
        /// </summary>
        /// <param name="fieldsStr"></param>
        /// <returns></returns>
        public Dictionary<string,object> ToDic(string fieldsStr)
        {
            List<string> listField = new List<string>();
            if (!string.IsNullOrEmpty(fieldsStr))
            {
                // Names are split on commas without trimming, so "A, B" asks for "A" and " B", and
                // the second matches no column.
                string[] fields = fieldsStr.Split(new char[] { ',' });
                listField.AddRange(fields);
            }
            // An empty or null string leaves the list empty, which ToDic(List) treats as all
            // columns.
            return ToDic(listField);
        }
        public Dictionary<string,object> ToDic()
        {
            return ToDic("");
        }
        /// <summary>
        /// An empty array also returns every column; a null array throws in AddRange.
        /// </summary>
        public Dictionary<string,object> ToDic(string[] fields)
        {
            List<string> listField = new List<string>();
            listField.AddRange(fields);
            return ToDic(listField);
        }
        /// <summary>
        /// 通过List<string> fields转换为一个HashTable,不考虑updateDB，只根据fields
        /// </summary>
        /// <param name="listField"></param>
        /// <returns></returns>
        public Dictionary<string,object> ToDic(List<string> listField)
        {
            Dictionary<string, object> table = new Dictionary<string, object>();

            // Output keys keep the casing used in Columns, and the lookup in listField is
            // case-sensitive, unlike SetValue and GetValue.
            foreach (KeyValuePair<string, Column> kvp in Columns)
            {
                //在需要保存的字段列表中或没有字段列表时
                if (listField.Count == 0 || listField.Contains(kvp.Key))
                {
                    // Keys are unique in Columns, so Add here never meets a duplicate.
                    table.Add(kvp.Key, kvp.Value.GetValue());
                }
            }
            return table;
        }
        /// <summary>
        /// 排除固定的字段 ：CreateID,CreateDate,ModifyID,ModifyDate,IsDeleted 
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, object> ToDicForExcludeColumn()
        {
            // These five names are excluded only on an exact, case-sensitive match.
            List<string> listField = new List<string>(
                new string[] { "CreateID", "CreateDate", "ModifyID", "ModifyDate","IsDeleted" }
                );

            return ToDicForExcludeColumn(listField);
        }
        /// <summary>
        /// fieldsStr:排除的进度列,多个用“，分割”
        /// </summary>
        /// <param name="fieldsStr"></param>
        /// <returns></returns>
        public Dictionary<string, object> ToDicForExcludeColumn(string fieldsStr)
        {
            // An empty string excludes nothing, so every column is returned.
            List<string> listField = new List<string>();
            if (!string.IsNullOrEmpty(fieldsStr))
            {
                string[] fields = fieldsStr.Split(new char[] { ',' });
                listField.AddRange(fields);
            }
            return ToDicForExcludeColumn(listField);
           
        }
        /// <summary>
        /// 通过一个字符串数组
        /// </summary>
        /// <param name="fields"></param>
        /// <returns></returns>
        public Dictionary<string, object> ToDicForExcludeColumn(string[] fields)
        {
            List<string> listField = new List<string>();           
            listField.AddRange(fields);
            return ToDicForExcludeColumn(listField);
        }
        /// <summary>
        /// 指定不需要的列,例如：[0]CreateID,[1]CreateDate,[2]ModifyID,[3]ModifyDate,[4]IsDeleted
        /// </summary>
        /// <param name="listField"></param>
        /// <returns></returns>
        public Dictionary<string, object> ToDicForExcludeColumn(List<string> listField)
        { 
            Dictionary<string, object> table = new Dictionary<string, object>();
            foreach (KeyValuePair<string, Column> kvp in Columns)
            {
                //不在排除的字段列表中时
                if (!listField.Contains(kvp.Key))
                {
                    table.Add(kvp.Key, kvp.Value.GetValue());
                }
            }
            return table;
        }

        /// <summary>
        /// 把自己修改过的属性值拷贝到目标中已有的同名属性
        /// </summary>
        /// <param name="dest"></param>
        /// <returns>目标；目标为空时返回自己的副本</returns>
        public ObjBase CopyTo(ObjBase dest)
        {
            if (dest == null)
            {
                dest = this.Clone() as ObjBase;
            }
            else
            {
                // Walks the target's columns, so names that exist only on this object are ignored.
                // Only columns marked modified here, matched by case-sensitive name, overwrite the
                // target's value.
                foreach (Column c in dest.Columns.Values)
                {
                    if (Columns.ContainsKey(c.Name) && Columns[c.Name].IsModified)
                    {
                        c.Value = Columns[c.Name].Value;
                    }
                }
            }
            return dest;
            
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            foreach (Column col in Columns.Values)
            {
                builder.Append(col.Name);
                builder.Append("=");
                builder.Append(col.Value);
                builder.Append("(");
                builder.Append(col.Type);
                builder.Append(")");
                builder.Append(",");
            }
            Console.WriteLine(builder.ToString());

            return builder.ToString();
        }
    }
}
