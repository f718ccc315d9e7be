/*
 * Declares a connection-level contract: a provider, open and close, and a transaction lifecycle
 * whose begin, commit and rollback each have a matching event, plus access to the live ADO.NET
 * objects.
 */
using System;
using System.Data;

namespace End.DataCore
{ 
    public interface IDbBaseAction
    {
        event EventHandler ECommit;
        event EventHandler ERollBack;
        event EventHandler EBeginTx;
        IDbProvider DbProvider
        {
            get;
            set;
        }
        void Open();
        void Close();
        void BeginTransaction();
        void Commit();
        void RollBack();
        IDbTransaction GetTransaction();
        IDbConnection GetConnection();
        IDbCommand GetCommand();
        IDbDataParameter CreateParameter();
    }
}
