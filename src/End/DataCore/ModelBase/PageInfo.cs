/*
 * Carries one page of a query result with its paging figures, either as a DataTable or, after
 * TableToList, as a list of column-name/value dictionaries. All counts are plain settable values.
 * Nothing here derives PageCount or StartIndex from the others, so whoever fills the object must
 * keep them consistent.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace End.DataCore.ModelBase
{
    /// <summary>
    /// 列表信息
    /// </summary>
    [Serializable]
    public partial class PageInfo
    {


        private int _totalCount = 0;
        /// <summary>
        /// 记录总数
        /// </summary>
        public int TotalCount
        {
            get { return _totalCount; }
            set { _totalCount = value; }
        }

        /// <summary>
        /// Starts at 1, matching CurrentPage's default of 1.
        /// </summary>
        private int _startIndex = 1;
        /// <summary>
        /// 记录开始位置       
        /// </summary>
        public int StartIndex
        {
            get { return _startIndex; }
            set { _startIndex = value; }
        }
        private int _pageSize = 10;
        /// <summary>
        /// 每页记录数
        /// </summary>
        public int PageSize
        {
            get { return _pageSize; }
            set { _pageSize = value; }
        }

        private int _queryCount = 0;
        /// <summary>
        /// 查询到的记录数量
        /// </summary>
        public int QueryCount
        {
            get { return _queryCount; }
            set { _queryCount = value; }
        }
        private int _pageCount = 0;
        /// <summary>
        /// 存共多少页
        /// </summary>
        public int PageCount
        {
            get { return _pageCount; }
            set { _pageCount = value; }
        }

        private int _currentPage = 1;
        /// <summary>
        /// 当前第几页
        /// </summary>
        public int CurrentPage
        {
            get { return _currentPage; }
            set { _currentPage = value; }
        }

        private DataTable _resultTable;
        /// <summary>     
        /// 返回的数据表
        /// </summary>
        public DataTable ResultTable
        {
            get { return _resultTable; }
            set { _resultTable = value; }
        }

        private List<Dictionary<string,object>> _resultList;
        /// <summary>
        ///  返回的的HashTable列表
        /// </summary>
        public List<Dictionary<string,object>> ResultList
        {
            get { return _resultList; }
            set { _resultList = value; }
        }
        /// <summary>
        /// 把列转换成Hashtable存储
        /// </summary>
        public void TableToList()
        {
            // Converts through Util.DataTableToDic and then drops the table, so afterwards
            // ResultTable is null and only ResultList holds the rows. A second call passes the
            // null table to the converter.
            _resultList = Util.DataTableToDic(_resultTable);
            _resultTable = null;
        }
    }
}
