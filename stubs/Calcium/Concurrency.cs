/*
 * Stand-in for the Calcium framework, which no registry serves; written from the project's callers.
 * Task helpers, the synchronization-context contract that UI code posts work through, and the
 * caller's source file and line for code that forwards them.
 */
using System.Runtime.CompilerServices;

namespace Calcium
{
	public static class TaskAwaitExtensions
	{
		/// <summary>Awaits without returning to the captured context.</summary>
		public static ConfiguredTaskAwaitable NoSync(this Task task) => task.ConfigureAwait(false);

		public static ConfiguredTaskAwaitable<T> NoSync<T>(this Task<T> task) => task.ConfigureAwait(false);
	}
}

namespace Calcium.Concurrency
{
	public static class CodeFilePath
	{
		public static string GetPlatformRepoFile([CallerFilePath] string filePath = "") => filePath;
	}

	public static class SourceLine
	{
		/// <summary>The calling line, or 0 when no symbols are loaded.</summary>
		public static int Number => new System.Diagnostics.StackFrame(1, true).GetFileLineNumber();
	}

	public interface ISynchronizationContext
	{
		bool InvokeRequired { get; }

		void Post(Action action, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0);

		void Send(Action action, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0);

		Task PostWithDeferralAsync(Action action, uint deferralDepth, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0);
	}
}
