/*
 * Contract for exposing a thread-safe, string-keyed session value store.
 */
using System.Collections.Concurrent;

namespace pl.com.lanvilia.merp.ui.@static
{
    public interface ICache
    {
        ConcurrentDictionary<string, object> SessionCache();
    }
}
