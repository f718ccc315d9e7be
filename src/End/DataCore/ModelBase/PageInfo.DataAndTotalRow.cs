/*
 * Untyped page result: a DataTable of rows plus a total row count. Both are plain settable
 * properties that this class never checks against each other.
 */
using System.Data;

namespace End.DataCore.ModelBase
{
    /// <summary>
    /// 取得列表对象
    /// </summary>
    public partial class PageInfo
    {
        private DataTable data;
        public DataTable Data
        {
            get { return data; }
            set { data = value; }
        }


        private int totalRow;
        public int TotalRow
        {
            get { return totalRow; }
            set { totalRow = value; }
        }
         
    }
}
