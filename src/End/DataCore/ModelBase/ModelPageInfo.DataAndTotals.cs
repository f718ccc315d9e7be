/*
 * One page of typed results: the rows in Data, plus a total row count and a category count that
 * the caller sets.
 */
using System.Collections.Generic;

namespace End.DataCore.ModelBase
{
    /// <summary>
    /// 取得列表对象
    /// </summary>
    public partial class ModelPageInfo<T>
    {

        public List<T> Data
        {
            get;
            set;
        }


        private int totalRow;
        /// <summary>
        /// Stored exactly as given; nothing in this class derives it from Data.
        /// </summary>
        public int TotalRow
        {
            get { return totalRow; }
            set { totalRow = value; }
        }

        private int categoryCount;

        public int CategoryCount
        {
            get { return categoryCount; }
            set { categoryCount = value; }
        }

    }
}
