/*
 * Defines the system cache over one static shared table, judging each entry by its own expiry
 * settings because CfgType is 1.
 */
using System.Collections;
using End.DataCore.ModelBase;

namespace End.DataCore.Caches
{
    class SysCache: AbsCache,ICache
    {
        public SysCache():  base(Cache_Items)
        {
            CacheName="SysCache";
            CfgType = 1;
            
        }
        protected static Hashtable Cache_Items = new Hashtable();
    }
}
