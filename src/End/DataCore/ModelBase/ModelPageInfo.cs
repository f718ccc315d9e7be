/*
 * Typed counterpart of PageInfo: it has the same paging figures but holds the page as a List<T> of
 * objects instead of a DataTable or dictionaries. All numbers are set by whoever runs the query;
 * none is computed here.
 */
using System;
using System.Collections.Generic;

namespace End.DataCore.ModelBase
{
    /// <summary>
    /// 用于返回对象列表的列表类，用法与PageInfo 一样
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [Serializable]
    public partial class ModelPageInfo<T>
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

        /// <summary>
        /// Starts at 0, whereas PageInfo.CurrentPage starts at 1, so code reading either must not
        /// assume the same base for an unset page.
        /// </summary>
        private int _currentPage = 0;
        /// <summary>
        /// 当前第几页
        /// </summary>
        public int CurrentPage
        {
            get { return _currentPage; }
            set { _currentPage = value; }
        }

        /// <summary>
        /// Null until assigned; there is no conversion step like PageInfo.TableToList.
        /// </summary>
        private List<T> _resultList;
        /// <summary>
        /// 返回的的TList列表
        /// </summary>
        public List<T> ResultList
        {
            get { return _resultList; }
            set { _resultList = value; }
        }
    }
}
