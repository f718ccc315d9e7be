/*
 * Declares a per-table integer ID source, with an overload taking a count, backed by a database
 * provider.
 */
using End.DataCore.Log;
using End.DataCore.Task;
using End.DataCore.ModelBase;

namespace End.DataCore
{
    public interface IIDCreator
    {
       
        int  GetID(string tableName);
         int  GetID(string tableName,int count );
        IDbProvider Provider
        {
            get;
            set;
        }
    }
}
