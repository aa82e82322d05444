// Stand-in for Microsoft.Practices.EnterpriseLibrary.Caching (Enterprise Library Caching block):
// the default cache manager keeps its items in memory for the life of the application domain.
using System.Collections.Concurrent;

namespace Microsoft.Practices.EnterpriseLibrary.Caching
{
    public interface ICacheManager
    {
        void Add(string key, object value);
        bool Contains(string key);
        object GetData(string key);
        void Remove(string key);
    }

    public class CacheManager : ICacheManager
    {
        readonly ConcurrentDictionary<string, object> items = new ConcurrentDictionary<string, object>();

        public void Add(string key, object value) { items[key] = value; }
        public bool Contains(string key) { return items.ContainsKey(key); }
        public object GetData(string key) { object value; return items.TryGetValue(key, out value) ? value : null; }
        public void Remove(string key) { object value; items.TryRemove(key, out value); }
    }

    public static class CacheFactory
    {
        static readonly CacheManager defaultCacheManager = new CacheManager();

        /// <summary>The one default cache manager of the application domain.</summary>
        public static ICacheManager GetCacheManager() { return defaultCacheManager; }
    }
}
