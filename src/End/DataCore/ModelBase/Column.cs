using System;
using System.Xml.Serialization;
namespace End.DataCore.ModelBase
{
    public enum ColumnType { String, Int, Date, Double, Long }
    [XmlRoot(IsNullable = false, Namespace = "SqlMapping.xsd")]
    public class Column
    {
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
        public Object Value
        {
            get;
            set;
        }

        public OperType OperType
        {
            get;
            set;
        }

        public ColumnType DataType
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
       

    }
}
