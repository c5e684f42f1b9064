/*
 * Runs work so that a failure is logged (and, in debug builds, shown) instead of escaping to the
 * caller, on the calling thread or on the thread pool.
 */
using System.Runtime.CompilerServices;
using Calcium.InversionOfControl;
using Calcium.Logging;

namespace Galrobex.Shell.ComponentModel;

[DefaultType(typeof(SafeExecutor), Singleton = true)]
public interface ISafeExecutor
{
    bool ExecuteSafely(Action action, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0);

    Task ExecuteSafelyAsync(Func<Task> action, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0);

    void RunOnThreadPool(Func<Task> action, ILog? logOverride = null, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0);

    void RunOnThreadPool(Action action, ILog? logOverride = null, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0);

    void RunOnThreadPoolSequentially(Func<Task>[] actions, bool continueOnException = true, ILog? logOverride = null, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0);
}
