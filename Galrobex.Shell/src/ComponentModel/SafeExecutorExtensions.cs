/*
 * Lets an Action run itself through the resolved ISafeExecutor, forwarding the caller's member,
 * file and line so logs name the original call site.
 */
using System.Runtime.CompilerServices;

namespace Galrobex.Shell.ComponentModel;

/// <summary>
/// Extensions method for SafeExecutor
/// </summary>
public static class SafeExecutorExtensions
{
    /// <inheritdoc/>
    public static bool ExecuteSafely(this Action action, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0)
    {
        return Dependency.Resolve<ISafeExecutor>().ExecuteSafely(action, memberName, filePath, lineNumber);
    }
}
