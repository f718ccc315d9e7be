/*
 * Hands out blocks of sequential integer IDs per table from the max_ids counter table, each
 * request in its own session and transaction.
 */
using System;
using End.DataCore.ModelBase;

namespace End.DataCore.Implements
{
    public class MyID : IIDCreator
    {
        private IDbProvider p = null;
        public IDbProvider Provider
        {
            get
            {
                return p;
            }
            set
            {
                p=value;
            }
        }
        public int GetID(string tableName)
        {
            return GetID(tableName, 1);
        }
        private IDbAction action = null;
        /// <summary>
        /// Adds count to the table's counter and returns the first ID of the reserved block. If
        /// max_id was 10 and count is 5, it becomes 15 and 15-5+1 = 11 is returned. A table with no
        /// row gets one inserted with max_id = count and receives 1. Any failure rolls back, prints
        /// the message and returns -1.
        /// </summary>
        public int GetID(string tableName, int count)
        {
            action = DbSessionFactory.CreateDbSession();
            if (p != null)
            {
                action.BaseAction.DbProvider = p;
            }
            // Single quotes are doubled because the table name is concatenated into the SQL text.
            string safeTableName = tableName == null ? null : tableName.Replace("'", "''");
            int firstId = 1;
            try
            {
                action.BaseAction.BeginTransaction();
                int res = action.ExecuteNonQuery("update max_ids set max_id=max_id+" + count.ToString() + " where table_name='" + safeTableName + "'");
                // An affected count of 0 means no counter row exists yet for this table.
                if (res == 0)
                {
                    action.ExecuteNonQuery("insert into max_ids(table_name,max_id) values('" + safeTableName + "'," + count + ")");
                }
                else
                {
                    // The cast requires the provider to return max_id as Int32.
                    firstId = (int)action.ExecuteScalar("SELECT max_id from max_ids where table_name='" + safeTableName + "'");
                    firstId = firstId - count+1;
                }
                action.BaseAction.Commit();
            }
            catch (Exception ex)
            {
                action.BaseAction.RollBack();
                Console.WriteLine(ex.Message);
                return -1;
            }
            finally
            {
                if (action != null)
                {
                    action.BaseAction.Close();
                }
            }
            return firstId;
        }
    }
}
