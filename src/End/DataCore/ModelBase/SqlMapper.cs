/*
 * A SQL template split into select/from, where, group and order parts, plus a list of
 * SqlConditions whose fragments may be appended to Where. ToString joins the parts into one
 * statement. Clone produces an independent copy, so a per-call Where can be built without altering
 * a cached template.
 */
using System;
using System.Collections.Generic;

namespace End.DataCore.ModelBase
{
    /// <summary>
    /// SQL MAPPER MODEL 用于sql mapping的封装
    /// </summary>
     [Serializable]
    public partial class SqlMapper : ICloneable
    {
        private string _sqlId;
        /// <summary>
        /// SQLID
        /// </summary>
        public string SqlId
        {
            get { return _sqlId; }
            set { _sqlId = value; }
        }

        private string _selectFrom;
        /// <summary>
        /// 查询部分
        /// </summary>
        public string SelectFrom
        {
            get { return _selectFrom; }
            set { _selectFrom = value; }
        }

        private string _where;
        /// <summary>
        /// where条件
        /// </summary>
        public string Where
        {
            get { return _where; }
            set { _where = value; }
        }

        private string _order;
        /// <summary>
        /// 排序
        /// </summary>
        public string Order
        {
            get { return _order; }
            set { _order = value; }
        }

        private string _group;
        /// <summary>
        /// 分组
        /// </summary>
        public string Group
        {
            get { return _group; }
            set { _group = value; }
        }
        /// <summary>
        /// 输出SQL文，默认输出完整SQL
        /// </summary>
        /// <returns></returns>
        public override string ToString() {
            string sql = "";
            
            // The stored Where is appended after " where 1=1 ", so it must begin with a connector.
            // For example, SelectFrom "select * from t" and Where " and a=1" give "select * from t
            // where 1=1  and a=1". An empty Where adds no WHERE clause at all.
            sql = _selectFrom+ (string.IsNullOrEmpty(_where) ? "" : " where 1=1 " + _where);
            // Group is emitted before order, and each only when non-empty.
            sql += string.IsNullOrEmpty(_group) ? "" : " group by " + _group;
            sql += string.IsNullOrEmpty(_order) ? "" : " order by " + _order;
            return sql;
        }

        private List<SqlCondition> conditions;
        /// <summary>
        /// 判断的条件集合
        /// </summary>
        public List<SqlCondition> Conditions {
            get { return conditions; }
            set { conditions = value; }
        }

        /// <summary>
        /// Clone的实现，是深度Copy 的模式，当要SqlMapper模板的时候，都先要做Clone操作
        /// </summary>
        /// <returns></returns>
        public object Clone() {
            SqlMapper mapper = new SqlMapper();
            mapper._group = this._group;
            mapper._order = this._order;
            mapper._selectFrom = _selectFrom;
            mapper._sqlId = this._sqlId;
            mapper._where = this._where;

            List<SqlCondition> list = new List<SqlCondition>();
            // A null condition list becomes an empty list in the copy, so clones never carry a
            // null Conditions.
            if (conditions != null)
            {
                foreach (SqlCondition pm in conditions)
                {
                    // Each condition is cloned too, so editing a copy's conditions leaves the
                    // template untouched.
                    list.Add((SqlCondition)pm.Clone());
                }
            }
            mapper.conditions = list;
            return mapper;
        }
    }
}
