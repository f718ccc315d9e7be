/*
 * Keeps named in-memory caches and expires their entries in the background. Each cache is an
 * AbsCache over a Hashtable of CacheItem entries: AddCache fills it, GetCache reads it while
 * bumping the use count and last-access time, and RemoveCache drops keys. CacheManager registers
 * caches by CacheName. Its static constructor adds the system and SQL-mapping caches and starts a
 * monitor thread. Every 20 seconds that thread hands each cache to ClearCache, which picks expired
 * keys from a cloned snapshot and removes them under a lock on the cache's table, using cache-wide
 * or per-item expiry rules as CfgType selects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

using End.DataCore.ModelBase;
using End.DataCore.Log;

namespace End.DataCore.Caches
{
    /// <summary>
    /// 缓存条目
    /// </summary>
    public class CacheItem
    {
        #region property

        private string _key = string.Empty;
        private object _value = null;
        private int _useCount = 0;
        /// <summary>
        /// Stamped when the item is constructed, so an item built by AddCache counts its age from
        /// insertion; ClearCache measures absolute expiry from this value.
        /// </summary>
        private DateTime _createTime = DateTime.Now;
        /// <summary>
        /// Refreshed by GetCache on every hit and used by ClearCache for sliding expiry, so an
        /// entry that keeps being read within its lifetime stays in the cache.
        /// </summary>
        private DateTime _lastAccessTime = DateTime.Now;
        /// <summary>
        /// Lifetime in seconds, read by ClearCache only when the owning cache has a non-zero
        /// CfgType; AddCache never sets it, so such items keep the default of 60.
        /// </summary>
        private int cacheTime = 60;
        /// <summary>
        /// Expiry rule in per-item mode: 0 measures age from CreateTime, and any other value
        /// measures idle time from LastAccessTime.
        /// </summary>
        private int cleanType = 0;
       

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }
        public object Value
        {
            get { return _value; }
            set { _value = value; }
        }
        public int UseCount
        {
            get { return _useCount; }
            set { _useCount = value; }
        }
        public DateTime CreateTime
        {
            get { return _createTime; }
            set { _createTime = value; }
        }
        public DateTime LastAccessTime
        {
            get { return _lastAccessTime; }
            set { _lastAccessTime = value; }
        }
        public int CacheTime
        {
            get { return cacheTime; }
            set { cacheTime = value; }
        }
        public int CleanType
        {
            get { return cleanType; }
            set { cleanType = value; }
        }
        #endregion

        public CacheItem()
        {

        }
        public CacheItem(string key, object value)
        {
            this.Key = key;
            this.Value = value;
        }
        public CacheItem(string key, object value, int _cacheTime)
        {
            this.Key = key;
            this.Value = value;
            this.CacheTime = _cacheTime;
        }
        public CacheItem(string key, object value, int _cacheTime, int _cleantype)
        {
            this.Key = key;
            this.Value = value;
            this.CacheTime = _cacheTime;
            this.CleanType = _cleantype;
        }
    }

    /// <summary>
    /// 缓存抽象类
    /// </summary>
    [Serializable]
    public class AbsCache : ICache
    {
        /// <summary>
        /// Shared storage mapping each key to its CacheItem; the built-in caches pass a static
        /// Hashtable, so every instance of the same subclass sees one table.
        /// </summary>
        protected Hashtable caches;

        public AbsCache(Hashtable cache)
        {
            this.caches = cache;
        }

        public Hashtable Container
        {
            get { return this.caches; }
            set { this.caches = value; }
        }
        public virtual void Clear()
        {
            this.Container.Clear();
        }
        /// <summary>
        /// Inserts only new keys and never overwrites: a duplicate is logged when Logger is set and
        /// then ignored, so a caller must RemoveCache first to replace a value. Does nothing while
        /// EnableCache is false.
        /// </summary>
        public virtual void AddCache(String key, object value)
        {
            if (!EnableCache)
            {
                return;
            }
            // The unlocked check is a quick exit for keys that already exist; it is repeated
            // inside the lock because another thread may add the same key in between, and
            // Hashtable.Add would then throw.
            if (this.Container.ContainsKey(key))
            {
                if (Logger != null)
                {
                    Logger.AddLog(string.Format("缓存key:[{0}]已经存在", key));
                }
                return;
            }
            lock (this.Container)
            {
                if (!this.Container.ContainsKey(key))
                {
                    // Wrapped with CacheItem defaults: CreateTime is now, CacheTime is 60 seconds
                    // and CleanType is 0.
                    CacheItem item = new CacheItem(key, value);
                    this.Container.Add(key, item);
                }
                else
                {
                    if (Logger != null)
                    {
                        Logger.AddLog(string.Format("缓存key:[{0}]已经存在", key));
                    }
                }
            }
        }
        /// <summary>
        /// Removes a key if present; a missing key or a disabled cache leaves the table untouched.
        /// </summary>
        public virtual void RemoveCache(String key)
        {
            if (!EnableCache)
            {
                return;
            }
            if (this.Container.ContainsKey(key))
            {
                lock (this.Container)
                {
                    this.Container.Remove(key);
                }
            }
        }
        /// <summary>
        /// Returns the stored value, or null when the cache is disabled or the key is absent, so a
        /// stored null value cannot be told apart from a miss.
        /// </summary>
        public virtual Object GetCache(String key)
        {
            if (!EnableCache)
            {
                return null;
            }
            if (this.Container.ContainsKey(key))
            {

                CacheItem cacheitem = this.Container[key] as CacheItem;
                //监控线程可能刚好移除了过期项，此时按未命中处理
                if (cacheitem == null)
                {
                    return null;
                }
                // The lock on the item keeps concurrent hits from losing UseCount increments;
                // refreshing LastAccessTime here is what drives sliding expiry in ClearCache.
                lock (cacheitem)
                {
                    cacheitem.UseCount++;
                    cacheitem.LastAccessTime = DateTime.Now;
                }
                return cacheitem.Value;
            }
            return null;
        }
        public virtual Int32 GetAllCount()
        {
            return this.Container.Count;
        }
        /// <summary>
        /// Unlike GetCache, this lookup and the ones after it ignore EnableCache and throw a plain
        /// Exception for a missing key, so callers check ContainsKey first.
        /// </summary>
        public virtual DateTime GetCacheCreateTime(String key)
        {
            if (this.Container.ContainsKey(key))
            {
                 
                CacheItem cacheitem = this.Container[key] as CacheItem;
                return cacheitem.CreateTime;
            }
            else
                throw new Exception("There is no cache!");
        }
        public virtual DateTime GetLastAccessTime(String key)
        {
            if (this.Container.ContainsKey(key))
            {

                CacheItem cacheitem = this.Container[key] as CacheItem;
                return cacheitem.LastAccessTime;
            }
            else
                throw new Exception("No cache!");
        }
        /// <summary>
        /// Returns the stored CacheItem object itself, so setting its CacheTime or CleanType
        /// changes how ClearCache treats that entry in a cache whose CfgType is non-zero.
        /// </summary>
        public virtual CacheItem GetCacheItem(string key)
        {
            if (this.Container.ContainsKey(key))
            {
                CacheItem cacheitem = this.Container[key] as CacheItem;
                return cacheitem;
            }
            else
                throw new Exception("No cache!");
        }
        public virtual Int32 GetUseCount(string key)
        {
            if (this.Container.ContainsKey(key))
            {
                CacheItem cacheitem = this.Container[key] as CacheItem;
                return cacheitem.UseCount;
            }
            else
                throw new Exception("No cache!");
        }
        public virtual bool ContainsKey(string key)
        {
            return this.Container.ContainsKey(key);
        }
        protected ILog _logger = null;

        /// <summary>
        /// Cache-wide lifetime in seconds, applied by ClearCache to every entry when CfgType is 0.
        /// </summary>
        protected int cacheTime = 60;
        protected string cacheName = "";

        /// <summary>
        /// Cache-wide expiry rule for CfgType 0: 0 ages entries from CreateTime, and other values
        /// age them from LastAccessTime.
        /// </summary>
        private int cleanType = 0;
        /// <summary>
        /// With 0, ClearCache uses this cache's CacheTime and CleanType; with any other value it
        /// uses each CacheItem's own settings.
        /// </summary>
        private int cfgType = 0;

        public string CacheName
        {
            get { return cacheName; }
            set { cacheName = value; }
        }
        public int CacheTime
        {
            get { return cacheTime; }
            set { cacheTime = value; }
        }
        public int CleanType
        {
            get { return cleanType; }
            set { cleanType = value; }
        }
        public int CfgType
        {
            get { return cfgType; }
            set { cfgType = value; }
        }
        /// <summary>
        /// When false, AddCache and RemoveCache do nothing and GetCache returns null; entries
        /// already in the table stay there and still expire.
        /// </summary>
        public bool EnableCache
        {
            get { return enableCache; }
            set { enableCache = value; }
        }
        public ILog Logger
        {
            get { return _logger; }
            set { _logger = value; }
        }
        private bool enableCache = true;
    }

    /// <summary>
    /// Static registry of caches by name; the static constructor runs before the first use of any
    /// member, registering the two built-in caches and starting the monitor.
    /// </summary>
    public static class CacheManager
    {
        public readonly static string SYS_CACHE_NAME = "SysCache";

        static CacheManager()
        {
            RegCacheContainer(new SysCache());


            #region 初始化锁编程
            RegCacheContainer(new SqlMappingCache());
            #endregion

            threadMonitor = new Thread(new ThreadStart(MonitorCaches));
            // A background thread does not keep the process alive, so the endless monitor loop
            // ends with the application.
            threadMonitor.IsBackground = true;
            threadMonitor.Name = "缓存监控线程";
            threadMonitor.Start();
        }

        /// <summary>
        /// Keyed by CacheName; RegCacheContainer and RemoveCacheContainer change it under
        /// addLocker, and the monitor copies its values under the same lock.
        /// </summary>
        public static Dictionary<string, ICache> cacheContainers = new Dictionary<string, ICache>();
        private static object addLocker = new object();

        #region 对容器的基本操作方法
        /// <summary>
        /// Registers a cache under its CacheName; if the name is already taken the call is ignored
        /// and the earlier cache stays registered.
        /// </summary>
        public static void RegCacheContainer(ICache c)
        {
            if (cacheContainers.ContainsKey(c.CacheName))
            {
                return;
            }
            lock (addLocker)
            {
                cacheContainers.Add(c.CacheName, c);
            }
        }
        public static void RemoveCacheContainer(string cname)
        {
            if (cacheContainers.ContainsKey(cname))
            {
                lock (addLocker)
                {
                    cacheContainers.Remove(cname);
                }
            }
        }
        public static ICache GetCacheContainer(string cname)
        {
            if (cacheContainers.ContainsKey(cname))
            {
                return cacheContainers[cname];
            }
            else
                return null;
        }
        #endregion

        #region 缓存监控相关

        //缓存监控线程,遍历ICache的集合
        private static Thread threadMonitor = null;
        /// <summary>
        /// Sweeps every 20 seconds without end, so an entry goes at the first sweep after it
        /// expires: with CacheTime 60, it disappears between about 60 and 80 seconds after its
        /// reference time.
        /// </summary>
        private static void MonitorCaches()
        {
            while (true)
            {
                Thread.Sleep(1000 * 20);
                try
                {
                    List<ICache> caches;
                    lock (addLocker)
                    {
                        // Copying the registered caches under addLocker lets the sweep run without
                        // holding the lock, and a cache registered during the sweep cannot disturb
                        // it.
                        caches = new List<ICache>(cacheContainers.Values);
                    }
                    foreach (ICache item in caches)
                    {
                        ClearCache(item);
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and the loop carries on, so later sweeps still run; an
                    // exception from one cache does skip the remaining caches of that sweep.
                    LogManager.GetLogger().Error("【缓存监控】清理缓存出错！" + ex.Message+ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Removes expired entries from one cache in two phases: collect keys from a snapshot, then
        /// delete them under a lock on the container. A null cache is ignored. The cache must
        /// derive from AbsCache and hold only CacheItem values, or the casts below throw.
        /// </summary>
        public static void ClearCache(ICache cache)
        {
            if ( cache ==null )
            return;
            ArrayList delArrayList = new ArrayList();
            int initcount = cache.Container.Keys.Count;
            // Enumerating a clone means concurrent AddCache or RemoveCache calls cannot invalidate
            // the enumerator; entries added after the clone are judged on the next sweep.
            Hashtable ht = (Hashtable)cache.Container.Clone();

            AbsCache absCache = (AbsCache)cache;
            
            // Cache-wide mode judges every entry by the cache's CacheTime and CleanType. For the
            // SQL-mapping cache (1800 seconds, CleanType 0), an entry created 1800 or more seconds
            // ago is deleted even if it was just read.
            if (absCache.CfgType == 0)
            {
                foreach (DictionaryEntry cachedata in ht)    //遍历缓存对象容器
                {
                    if (absCache.CleanType == 0)
                    {
                        if ((DateTime.Now - ((CacheItem)cachedata.Value).CreateTime).TotalSeconds >= cache.CacheTime)    //判读存活期
                        {
                            delArrayList.Add(cachedata.Key);                                //将过期的缓存对象进行重置
                        }
                    }
                    else
                    {
                        if ((DateTime.Now - ((CacheItem)cachedata.Value).LastAccessTime).TotalSeconds >= cache.CacheTime)    //判读存活期
                        {
                            delArrayList.Add(cachedata.Key);                                //将过期的缓存对象进行重置
                        }
                    }
                }
            }
            else
            {
                // Per-item mode uses each entry's own CacheTime and CleanType. In the system
                // cache, entries added through AddCache carry 60 and 0, so each one goes once it
                // is at least 60 seconds old.
                CacheItem cacheItem = null;
                foreach (DictionaryEntry cachedata in ht)    //遍历缓存对象容器
                {
                    cacheItem = (CacheItem)cachedata.Value;
                    if (cacheItem.CleanType == 0)
                    {
                        if ((DateTime.Now - cacheItem.CreateTime).TotalSeconds >= cacheItem.CacheTime)    //判读存活期
                        {
                            delArrayList.Add(cachedata.Key);                                //将过期的缓存对象进行重置
                        }
                    }
                    else
                    {
                        if ((DateTime.Now - cacheItem.LastAccessTime).TotalSeconds >= cacheItem.CacheTime)    //判读存活期
                        {
                            delArrayList.Add(cachedata.Key);                                //将过期的缓存对象进行重置
                        }
                    }
                }
            }
            ht.Clear();
            ht = null;
            //把检测出来的过期数据清理掉
            lock (cache.Container)
            {
                // Keys that another thread already removed are skipped quietly, because
                // Hashtable.Remove ignores missing keys.
                foreach (string key in delArrayList)
                {
                    cache.Container.Remove(key);
                }
            }
            // Logs how many entries were removed, but only when the CacheLog app setting parses to
            // 1. A non-numeric setting makes Convert.ToInt32 throw after the removals, and the
            // monitor's catch handles it.
            if (delArrayList.Count > 0 && Convert.ToInt32(Util.GetAppSettingValueByKeyNullDefault("CacheLog","0"))==1)
            {
                //增加管理日志
                if (delArrayList.Count > 0)
                {
                    LogManager.GetLogger().AddLog(string.Format("【缓存监控】缓存容器:{0} 共清理 {1} 个过期缓存",cache.CacheName, delArrayList.Count));
                }
            }
            delArrayList.Clear();
            delArrayList = null;
        }
        #endregion

        /// <summary>
        /// The literal must match SqlMappingCache's CacheName; GetCacheContainer returns null for a
        /// name that is not registered.
        /// </summary>
        public static ICache GetSqlMappingCache()
    {
        return CacheManager.GetCacheContainer("SqlMappingCache");
    }
    public static ICache GetCommonCache()
    {
        return CacheManager.GetCacheContainer(SYS_CACHE_NAME);
    }
    }
}
