/*
 * One conditional WHERE fragment of a SQL mapping: when the parameter named Key compares true
 * against Value using Oper, OutSql is appended to the query. MySqlMapping.GetWhere reads ValueType
 * to parse both sides as decimal, DateTime or text before comparing.
 */
using System;

namespace End.DataCore.ModelBase
{
    /// <summary>
    /// 用于SQL MAPPING 配置的条件，用于表达在MAPPING 中的IF条件，支持简单的表达式及一个字段的条件设置
    /// </summary>
    [Serializable]
    public class SqlCondition : ICloneable
    {

        private string key;
        /// <summary>
        /// 要判断的参数
        /// </summary>
        public string Key
        {
            get { return key; }
            set { key = value; }
        }
        /// <summary>
        /// Kept as text. With ValueType "number" or "date" it must parse as decimal or DateTime, or
        /// the comparison in GetWhere throws.
        /// </summary>
        private string value;

        /// <summary>
        /// 要判断的值，一律当【字符串"】类型看，根据ValueType进行转换和比较
        /// </summary>
        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }
        private string oper;

        /// <summary>
        /// 比较的运算符号，支式 like &gt; &lt; = &gt;= &lt;=  &lt;&gt; 七种 
        /// </summary>
        public string Oper
        {
            get { return oper; }
            set { oper = value; }
        }
        private string outSql;

        /// <summary>
        /// 满足条件时输出的sql 一定要用{@XXXX}包含住参数名 要参数替换的。如果是用${XXXX}的参数，就不需要用{@XXXX}包含
        /// </summary>
        public string OutSql
        {
            get { return outSql; }
            set { outSql = value; }
        }
        /// <summary>
        /// Any value other than "number" or "date", including null, selects string comparison.
        /// </summary>
        private string valueType;

        /// <summary>
        /// 参数的类型，支持三种：number、date和string，默认值为string
        /// </summary>
        public string ValueType
        {
            get { return valueType; }
            set { valueType = value; }
        }

        /// <summary>
        /// Clone方法,深度拷贝
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Every field is a string, and strings are immutable, so copying the references gives
            // a fully independent copy.
            SqlCondition condition = new SqlCondition();
            condition.key = this.key;
            condition.value = this.value;
            condition.valueType = this.valueType;
            condition.outSql = this.outSql;
            condition.oper = this.oper;
            return condition;
        }
    }
}
