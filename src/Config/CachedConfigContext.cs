/*
 * Loads each configuration type once from Config/TypeName.json beside the app, so callers of one
 * context share the same cached instance.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using Newtonsoft.Json;

namespace MovieMaker.Config
{
    /// <summary>
    /// 缓存的配置, 每个类型读一次 Config/类型名.json, 文件不存在为 null
    /// </summary>
    public class CachedConfigContext
    {
        public static CachedConfigContext Current { get; } = new CachedConfigContext();
        private readonly ConcurrentDictionary<Type, object> _cache = new ConcurrentDictionary<Type, object>();

        /// <summary>
        /// A missing file caches null, and edits to a returned object are seen by later Get calls.
        /// </summary>
        public T Get<T>() => (T)_cache.GetOrAdd(typeof(T), t =>
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", t.Name + ".json");
            return File.Exists(path) ? JsonConvert.DeserializeObject(File.ReadAllText(path), t) : null;
        });
    }
}
