/*
 * Wraps another log and forwards a message only if the same text has not been recorded within the
 * time-to-live. The text is hashed with XxHash64, and the hash is kept as a key in a memory cache.
 * A queue records keys in insertion order, so once the count passes capacity, the oldest keys are
 * evicted first. Level, exception and properties are not part of the key, so the same text at
 * another level is still suppressed.
 */
using System;
using System.Collections.Concurrent;
using System.IO.Hashing;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Calcium.Logging;
using Galrobex.Platform.DataModel.Caching;

namespace Galrobex.Platform.Logging;

internal class OnceOnlyLog : LogBase
{
    private readonly ILog innerLog;
    private readonly MemoryCache<ulong, string> cache;
    private readonly ConcurrentQueue<ulong> order = new();
    private readonly int capacity;
    private readonly TimeSpan timeToLive;

    /// <summary>
    /// Running count of keys we believe are still in the cache and not yet evicted.
    /// </summary>
    private int approximateCount;

    /// <summary>
    /// Used to trigger an occasional full expired-item sweep.
    /// </summary>
    private int operationsUntilTrim;

    public OnceOnlyLog(ILog innerLog, MemoryCache<ulong, string> cache, int capacity, TimeSpan timeToLive)
    {
        this.innerLog = innerLog ?? throw new ArgumentNullException(nameof(innerLog));
        this.cache = cache ?? throw new ArgumentNullException(nameof(cache));
        this.capacity = capacity;
        this.timeToLive = timeToLive;
    }

    /// <summary>
    /// Two different texts with the same 64-bit hash are treated as one message.
    /// </summary>
    private static ulong HashMessage(string message) =>
        XxHash64.HashToUInt64(Encoding.UTF8.GetBytes(message));

    public override async Task WriteAsync(LogLevel logLevel, string message, Exception? exception,
        IDictionary<string, object>? properties,
        [System.Runtime.CompilerServices.CallerMemberName]
        string? memberName = null,
        [System.Runtime.CompilerServices.CallerFilePath]
        string? filePath = null,
        [System.Runtime.CompilerServices.CallerLineNumber]
        int lineNumber = 0)
    {
        ulong key = HashMessage(message);

        if (await cache.ContainsItemAsync(key).NoSync())
        {
            return;
        }

        // The stored value is never read; only the presence of the key matters.
        await cache.SetItemAsync(key, string.Empty, timeToLive).NoSync();
        order.Enqueue(key);
        // The count goes up once per recorded key and down once per eviction, but expiry never
        // lowers it.
        int count = Interlocked.Increment(ref approximateCount);

        // Trim expired entries roughly every 100 operations.
        if (Interlocked.Increment(ref operationsUntilTrim) % 100 == 0)
        {
            // The counter starts at zero, so the first sweep runs on the hundredth forwarded
            // message.
            await cache.RemoveExpiredItemsAsync().NoSync();
        }

        // Remove the oldest entry until we are at or below capacity.
        while (count > capacity && order.TryDequeue(out var oldestKey))
        {
            // With capacity 2, a third distinct message raises the count to 3, so the oldest key
            // is removed and the count drops back to 2. A dequeued key that has already expired
            // still lowers the count.
            await cache.RemoveItemAsync(oldestKey).NoSync();
            count = Interlocked.Decrement(ref approximateCount);
        }

        // Forwarding happens only after the key is recorded, so each new text reaches the inner
        // log once per time-to-live.
        await innerLog.WriteAsync(logLevel, message, exception, properties,
                memberName, filePath, lineNumber)
            .NoSync();
    }
}
