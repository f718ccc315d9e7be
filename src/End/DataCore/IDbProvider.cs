/*
 * Declares a database provider as a type string and a connection string that yield an ADO.NET
 * DbProviderFactory.
 */
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;
using End.DataCore;

namespace End.DataCore
{
    public interface IDbProvider
    {
        string DbTypeString { get; set; }
        string DbConnectString { get; set; }

        DbProviderFactory GetProviderFactory();
    }
}
