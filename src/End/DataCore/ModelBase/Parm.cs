/*
 * Describes one query parameter: a named value, the comparison to apply, and for range queries the
 * nested bounds in SubParms.
 */
using System;
using System.Collections.Generic;

namespace End.DataCore.ModelBase
{
    /// <summary>
    /// 参数实体,封装了参数信息
    /// </summary>
    [Serializable]
    public class Parm
    {

        private string _name;
        /// <summary>
        /// 属性名
        /// </summary>
        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private object _value;
        /// <summary>
        /// 属性值
        /// </summary>
        public object Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Defaults to EQ, so a Parm built with only Name and Value compares by equality.
        /// </summary>
        private OperType _queryType = OperType.EQ;
        /// <summary>
        /// 查询类型(EQ=、GT&gt;、GTE&gt;=、LT&lt;、LTE&lt;=、LIKE%%、BETW AND)
        /// </summary>
        public OperType QueryType
        {
            get { return _queryType; }
            set { _queryType = value; }
        }

        /// <summary>
        /// Stays null unless assigned, so callers must check it before iterating.
        /// </summary>
        private List<Parm> _subParms = null;
        /// <summary>
        /// BETW AND时子查询条件
        /// </summary>
        public List<Parm> SubParms
        {
            get { return _subParms; }
            set { _subParms = value; }
        }
    }
}
