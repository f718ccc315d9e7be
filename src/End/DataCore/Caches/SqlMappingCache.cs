/*
 * Registers a cache named SqlMappingCache over one static shared table; its entries expire 1800
 * seconds after creation under cache-wide rules.
 */
using System.Collections;
using End.DataCore.ModelBase;

namespace End.DataCore.Caches
{
    class SqlMappingCache : AbsCache, ICache
    {
        public SqlMappingCache()
            : base(Cache_Items)
        {
            CacheName = "SqlMappingCache";
            CacheTime = 1800;
        }
        protected static Hashtable Cache_Items = new Hashtable();
    }
}
