using System.Collections.Generic;

namespace End.DataCore.ModelBase
{
    /// <summary>
    /// 取得列表对象
    /// </summary>
    public class ModelPageInfo<T>
    {

        public List<T> Data
        {
            get;
            set;
        }

        private int pageCount;
        public int PageCount
        {
            get { return pageCount; }
            set { pageCount = value; }
        }

        private int totalRow;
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
