/*
 * Runs caller-supplied work so that exceptions are caught and routed to one HandleError step
 * instead of escaping: inline, awaited, or fire-and-forget on the thread pool. The caller-info
 * attributes fill in the calling member, file and line, and every path forwards them so the log
 * entry names the call site rather than this class. HandleError always logs, to the optional
 * override log or to an ILog resolved on first use, and in debug builds may also show an error
 * dialog and break into the debugger.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Calcium.Logging;
using Calcium.Services;
using Galrobex.Shell.Utilities;

namespace Galrobex.Shell.ComponentModel;

/// <inheritdoc />
public class SafeExecutor : ISafeExecutor
{
    /// <summary>
    /// Resolved lazily, so building the executor does not need the dependency container ready; the
    /// first logged error triggers the lookup.
    /// </summary>
    private readonly Lazy<ILog> log = new(() => Dependency.Resolve<ILog>());


    /// <inheritdoc/>
    public bool ExecuteSafely(Action action, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0)
    {
        // Returns true when the action completes and false after a caught exception, so callers
        // can branch on success without their own try block.
        try
        {
            action.Invoke();
            return true; // exited normally
        }
        catch (Exception exception)
        {
            this.HandleError(exception, filePath, lineNumber, memberName);
        }

        return false; // an exception was handled
    }

    /// <inheritdoc/>
    public async Task ExecuteSafelyAsync(Func<Task> action, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0)
    {
        try
        {
            // With ConfigureAwait(false) the code after the await, including HandleError, may run
            // on a thread pool thread rather than the caller's context.
            await action.Invoke().ConfigureAwait(false);
        }
        catch (Exception exception)
        {
            this.HandleError(exception, filePath, lineNumber, memberName);
        }
    }

    /// <inheritdoc/>
    public void RunOnThreadPool(Func<Task> action, ILog? logOverride = null, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0)
    {
        // Don't await faulted task handleware
        _ = Task.Run(action).ContinueWith(
         (task, _) =>
         {
             // task.Exception is an AggregateException wrapping the failure and is logged as is; a
             // successful or cancelled run leaves it null, so nothing reaches HandleError.
             var exception = task.Exception;
             if (exception != null)
             {
                 this.HandleError(exception, filePath, lineNumber, memberName, logOverride);
             }
         },
         TaskContinuationOptions.OnlyOnFaulted);
    }

    /// <inheritdoc/>
    public void RunOnThreadPool(Action action, ILog? logOverride = null, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0)
    {
        // Don't await faulted task handleware
        _ = Task.Run(action).ContinueWith(
         (task, _) =>
         {
             var exception = task.Exception;
             if (exception != null)
             {
                 this.HandleError(exception, filePath, lineNumber, memberName, logOverride);
             }
         },
         TaskContinuationOptions.OnlyOnFaulted);
    }

    /// <inheritdoc/>
    public void RunOnThreadPoolSequentially(Func<Task>[] actions, bool continueOnException = true, ILog? logOverride = null, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0)
    {
        // Actions run one at a time in array order, each awaited before the next starts; with
        // continueOnException false the first failure is logged and the remaining actions never
        // run.
        _ = Task.Run(async () =>
        {
            foreach (var action in actions)
            {
                try
                {
                    await action.Invoke();
                }
                catch (Exception e)
                {
                    this.HandleError(e, filePath, lineNumber, memberName, logOverride);
                    if (!continueOnException)
                    {
                        break;
                    }
                }
            }
        });
    }

    /// <summary>
    /// Default handling of an exception
    /// </summary>
    protected virtual void HandleError(Exception exception, string? filePath, int lineNumber, string? memberName, ILog? logOverride = null)
    {
        (logOverride ?? this.log.Value).Error(nameof(SafeExecutor), exception, memberName: memberName, filePath: filePath, lineNumber: lineNumber);

        // The dialog appears only in debug builds, with the error dialog enabled and outside unit
        // tests; DebugBreakEnabled has an effect only when that dialog condition also holds.
        if (DeploymentConfigForShell.DebugBuild)
        {
            if (DeploymentConfigForShell.DebugErrorDialogEnabled && !UnitTestDetector.RunningInUnitTest)
            {
                var errorMessage = $"SafeExecutor Error - file:{filePath} line:{lineNumber} member:{memberName} exception:{exception}";

                Dependency.Resolve<IDialogService>().ShowErrorAsync(errorMessage);

                if (DeploymentConfigForShell.DebugBreakEnabled && Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }
        }
    }
}
