/*
 * Holds query options as plain properties: a date range, a start index and page size kept as
 * strings, keywords, an order-by field and direction, a DISTINCT field and a flag for including
 * column information. No logic runs here; callers decide how each value is used.
 */
using System;

namespace End.DataCore.ModelBase
{
   public class Conditions
    {
        public DateTime BeginDate
        {
            get;
            set;
        }

        public DateTime EndDate
        {
            get;
            set;
        }
        public String BeginIndex
        {
            get;
            set;
        }
        public String PageSize
        {
            get;
            set;
        }
        public String Keywords
        {
            get;
            set;
        }
        public String OrderByField
        {
            get;
            set;
        }
        public String OrderByAC
        {
            get;
            set;
        }
        /// <summary>
        /// 按字段DISTINCT
        /// </summary>
        public String DistinctField
        {
            get;
            set;
        }
        public Boolean WithColumnInfo
        {
            get;
            set;
        }
        
       
    }
}
