/*
 * Describes one mapped SQL statement for XmlSerializer. The id, target object type and table are
 * written as XML attributes, while the column lists and the SQL text become child elements. The
 * root element sits in the "SqlMapping.xsd" namespace, and with IsNullable false a null instance
 * is not written as an xsi:nil element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace End.DataCore.ModelBase
{
    /// <summary>
    /// SQL 信息类
    /// </summary>
    [XmlRoot(IsNullable = false, Namespace = "SqlMapping.xsd")]
    public partial class SqlMapper
    {

        /// <summary>
        /// SQL 的ID 值
        /// </summary>
        [XmlAttribute(AttributeName = "SqlID")]
        public String SqlID
        {
            get;
            set;
        }
        /// <summary>
        /// SQL 对应的映象类型
        /// </summary>
        [XmlAttribute(AttributeName = "ObjectType")]
        public String ObjectType
        {
            get;
            set;
        }

        [XmlAttribute(AttributeName = "Table")]
        public String Table
        {
            get;
            set;
        }


        /// <summary>
        /// 查询所需要用到的列
        /// </summary>
        
        public List<Column> SelectColumns
        {
            get;
            set;
        }
        /// <summary>
        /// 映射得到的差
        /// </summary>
        
        public List<Column> ResultColumns
        {
            get;
            set;
        }

        /// <summary>
        /// Like the other Column lists, this has no XmlAttribute, so XmlSerializer writes it as a
        /// child element named after the property, with one entry per Column.
        /// </summary>
        public List<Column> InsertColumns
        {
            get;
            set;
        }
        public List<Column> UpdateColumns
        {
            get;
            set;
        }
       
        public List<Column> WhereColumns
        {
            get;
            set;
        }

        /// <summary>
        /// Raw statement text, serialized as an element; nothing here builds it from the column
        /// lists.
        /// </summary>
        public String Sql
        {
            get;
            set;
        }

    }
}
