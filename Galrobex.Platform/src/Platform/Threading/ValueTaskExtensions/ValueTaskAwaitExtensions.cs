/*
 * Adds NoSync to ValueTask and ValueTask<T> as a short form of ConfigureAwait(false), so code
 * after the await need not resume on the captured synchronization context.
 */
using System.Runtime.CompilerServices;

namespace Galrobex.Platform.Threading.ValueTaskExtensions;

public static class ValueTaskAwaitExtensions
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ConfiguredValueTaskAwaitable NoSync(this ValueTask task)
    {
        return task.ConfigureAwait(false);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ConfiguredValueTaskAwaitable<T> NoSync<T>(this ValueTask<T> task)
    {
        return task.ConfigureAwait(false);
    }
}
