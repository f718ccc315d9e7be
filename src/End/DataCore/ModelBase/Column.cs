/*
 * Models one SQL column or query condition: name, output alias, table, function, typed value and
 * comparison operator. Setting Value through the property tracks modification and raises
 * EModified, while GetValue and DbTypeValue convert the raw value to the CLR type matching Type
 * for use as a parameter. Operator helpers turn QueryType into SQL comparison text and into the
 * wildcard literals for the LIKE variants.
 */
using System;
using System.Xml.Serialization;
namespace End.DataCore.ModelBase
{
    public enum ColumnType { String, Int, Date, Double, Long }
    [XmlRoot(IsNullable = false, Namespace = "SqlMapping.xsd")]
    public class Column : ICloneable
    {
        /// <summary>
        /// QueryType defaults to EQ; the name-and-value overloads store the value directly, so
        /// IsModified stays false and EModified is not raised.
        /// </summary>
        public Column() { QueryType = OperType.EQ; }
        public Column(string name) : this() { Name = name; }
        public Column(string name, ColumnType type) : this(name) { Type = type; }
        public Column(string name, string value) : this(name) { _value = value; }
        public Column(string name, string value, ColumnType type) : this(name, value) { Type = type; }

        public string Name
        {
            get;
            set;
        }
        public String OutName
        {
            get;
            set;
        }
        private Object _value;
        /// <summary>
        /// 值改变时标记为已修改并触发EModified
        /// </summary>
        public Object Value
        {
            get { return _value; }
            set
            {
                // Uses object.Equals, so setting the same value again does nothing, but a string
                // "5" replacing an int 5 counts as a change.
                if (Equals(_value, value)) return;
                _value = value;
                IsModified = true;
                if (EModified != null) EModified(this, EventArgs.Empty);
            }
        }
        public Object OldValue { get; set; }
        public bool IsModified { get; set; }
        public event EventHandler EModified;
        /// <summary>
        /// 为真时值直接拼入SQL，不作参数
        /// </summary>
        public bool IsReplaceValue { get; set; }
        /// <summary>
        /// SQL中要换成参数名的占位符
        /// </summary>
        public String ReplaceParmName { get; set; }
        /// <summary>
        /// 名为ID的列是主键，自增
        /// </summary>
        public bool IsKey { get { return "ID".Equals(Name, StringComparison.OrdinalIgnoreCase); } }
        /// <summary>
        /// Only a column whose name is ID in any letter case, such as "id", counts as key and
        /// reports AUTO.
        /// </summary>
        public IdentityType IdentityType { get { return IsKey ? IdentityType.AUTO : IdentityType.Normal; } }
        /// <summary>
        /// Returns a quoted SQL literal: '%' on the left for LIKE and LLIKE, and on the right (next
        /// property) for LIKE and GLIKE; otherwise an empty literal.
        /// </summary>
        public String LeftLike { get { return QueryType == OperType.LIKE || QueryType == OperType.LLIKE ? "'%'" : "''"; } }
        public String RightLike { get { return QueryType == OperType.LIKE || QueryType == OperType.GLIKE ? "'%'" : "''"; } }

        public OperType QueryType
        {
            get;
            set;
        }

        public ColumnType Type
        {
            get;
            set;
        }

        public String TableName
        {
            get;
            set;
        }
        public String Function
        {
            get;
            set;
        }

        public System.Data.DbType GetDbType()
        {
            switch (Type)
            {
                case ColumnType.Int: return System.Data.DbType.Int32;
                case ColumnType.Long: return System.Data.DbType.Int64;
                case ColumnType.Double: return System.Data.DbType.Double;
                case ColumnType.Date: return System.Data.DbType.DateTime;
                default: return System.Data.DbType.String;
            }
        }
        /// <summary>
        /// 按列类型转换的值，空值为DBNull
        /// </summary>
        public object DbTypeValue()
        {
            object v = GetValue();
            return v == null ? DBNull.Value : v;
        }
        public object GetValue()
        {
            // Null and DBNull give null, and for any non-String type an empty string also gives
            // null; otherwise Convert is used, so Type Int with "42" gives 42 but "abc" throws
            // FormatException.
            if (_value == null || _value is DBNull) return null;
            if (Type != ColumnType.String && "".Equals(_value)) return null;
            switch (Type)
            {
                case ColumnType.Int: return Convert.ToInt32(_value);
                case ColumnType.Long: return Convert.ToInt64(_value);
                case ColumnType.Double: return Convert.ToDouble(_value);
                case ColumnType.Date: return Convert.ToDateTime(_value);
                default: return _value.ToString();
            }
        }
        public void SetValue(string value)
        {
            Value = value;
        }
        public string GetQueryTypeString()
        {
            switch (QueryType)
            {
                case OperType.LT: return " < ";
                case OperType.GT: return " > ";
                case OperType.NE: return " <> ";
                case OperType.LTE: return " <= ";
                case OperType.GTE: return " >= ";
                case OperType.LIKE:
                case OperType.LLIKE:
                case OperType.GLIKE: return " like ";
                default: return " = ";
            }
        }
        /// <summary>
        /// MemberwiseClone is shallow, so the clone shares the Value object; clearing EModified
        /// keeps the original's subscribers from hearing the clone's changes.
        /// </summary>
        public object Clone()
        {
            Column c = (Column)MemberwiseClone();
            c.EModified = null;
            return c;
        }
    }
}
