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
        void BeginTransition();
        void Commit();
        void RollBack();
        IDbTransaction GetTransition();
        IDbConnection GetConnection();
        IDbCommand GetCommand();
        IDbDataParameter CreateParameter();
    }
}
