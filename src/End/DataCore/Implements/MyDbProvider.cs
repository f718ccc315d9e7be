/*
 * Supplies the provider invariant name and connection string of the MainServer entry in the
 * application configuration, and builds the ADO.NET DbProviderFactory from that name.
 */
using System.Data.Common;
using System.Configuration;
using End.DataCore.ModelBase;
namespace End.DataCore.Implements
{
    /// <summary>
    /// 数据库提供者
    /// </summary>
    public class MyDbProvider : IDbProvider
    {
        private string _dbTypeString = null;
        private string _dbConnectString = null;
        private DbProviderFactory dbProviderFactory = null;

        public MyDbProvider()
        {
            ConnectionStringSettings connectionString = ConfigurationManager.ConnectionStrings["MainServer"];
            // Without a MainServer entry, both values stay null until they are set through the
            // properties.
            if (connectionString != null)
            {
                _dbTypeString = connectionString.ProviderName;
                _dbConnectString = connectionString.ConnectionString;
            }
        }
        /// <summary>
        /// DB类型字符串
        /// </summary>
        public string DbTypeString
        {
            get
            {
                return _dbTypeString;
            }
            set
            {
                _dbTypeString = value;
            }
        }
        /// <summary>
        /// 连接字符串，用来初始化连接
        /// </summary>
        public string DbConnectString
        {
            get
            {
                return _dbConnectString;

            }
            set
            {
                _dbConnectString = value;

            }
        }
        public DbProviderFactory GetProviderFactory()
        {
            // The factory is looked up once and cached; changing DbTypeString after the first call
            // does not replace it.
            if (dbProviderFactory == null)
            {
                dbProviderFactory = DbProviderFactories.GetFactory(DbTypeString);
            }
            return dbProviderFactory;
        }
    }
}
