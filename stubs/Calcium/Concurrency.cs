/*
 * Stand-in for the Calcium framework, which no registry serves; written from the project's callers.
 * Task helpers and the synchronization-context contract that UI code posts work through.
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
	public interface ISynchronizationContext
	{
		bool InvokeRequired { get; }

		void Post(Action action, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0);

		void Send(Action action, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0);

		Task PostWithDeferralAsync(Action action, uint deferralDepth, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0);
	}
}
