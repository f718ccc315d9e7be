/*
 * Declares the contract for a named, keyed cache held in a Hashtable, with a time setting, an
 * on/off switch and a logger. Besides add, remove, get and clear, it exposes per-key bookkeeping:
 * creation time, last access time, use count and the whole CacheItem for a key.
 */
using System;
using End.DataCore.Log;
using End.DataCore.Task;
using System.Collections;


namespace End.DataCore.Caches
{
    public interface ICache
    {
        string CacheName
        {
            get;
            set;
        }

        Hashtable Container
        {
            get;
            set;
        }

        int CacheTime
        {
            get;
            set;
        }
        Boolean EnableCache
        {
            get;
            set;
        }

        void Clear();
        void AddCache(String key, Object value);
        void RemoveCache(String key);
        Object GetCache(String key);
        int GetAllCount();
        DateTime GetCacheCreateTime(String key);
        DateTime GetLastAccessTime(String key);
        int GetUseCount(String key);
        CacheItem GetCacheItem(String key);
        Boolean ContainsKey(String key);

        ILog Logger { get; set; }
    }
}
