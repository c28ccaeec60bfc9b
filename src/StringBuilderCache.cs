using System.Text;

namespace UnityEngine.GameFramework {
    /// <summary>
    /// 全局共享StringBuilder
    /// </summary>
    public static class StringBuilderCache {

        /// <summary>
        /// Builders that have grown past this capacity are not cached, so one large message does
        /// not keep a large buffer alive.
        /// </summary>
        private const int MAX_BUILDER_SIZE = 512;

        // StringBuilder cache
        [System.ThreadStatic]
        private static StringBuilder _cache = new StringBuilder();

        /// <summary>
        /// One cached instance per thread, taken out of the cache while lent, so no two callers
        /// write into the same buffer.
        /// </summary>
        public static StringBuilder Acquire(int capacity = 256) {
            StringBuilder sb = _cache;
            // Reuse the cached instance if it is large enough
            if (sb != null && sb.Capacity >= capacity) {
                _cache = null;
                sb.Length = 0;
                return sb;
            }
            // Otherwise create new instance 
            return new StringBuilder(capacity);
        }

        public static string GetStringAndRelease(StringBuilder sb) {
            string result = sb.ToString();
            Release(sb);
            return result;
        }

        public static void Release(StringBuilder sb) {
            // A builder over the limit is dropped, and the cache keeps whatever it held before.
            if (sb.Capacity <= MAX_BUILDER_SIZE) {
                _cache = sb;
            }
        }
    }
}
