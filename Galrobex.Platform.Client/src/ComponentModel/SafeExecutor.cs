/*
 * Runs delegates so that exceptions are logged and reported instead of propagating, and schedules
 * such work onto the UI synchronization context. ExecuteSafely and ExecuteSafelyAsync are the
 * core: every other entry point wraps its delegate in one of them, so all failures reach
 * HandleError along with the caller's member, file and line captured by the caller-info
 * attributes. The Begin and Push methods queue work without waiting for it. The
 * InvokeIfRequiredAsync overloads run work inline when already on the context's thread, or marshal
 * it there and complete only after it finishes.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Calcium;
using Calcium.Concurrency;
using Calcium.Logging;
using Calcium.Services;
using Galrobex.Platform.Logging;
using Galrobex.Platform.SettingsModel;
using Galrobex.Shell;

namespace Galrobex.Platform.ComponentModel
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	static class SafeExecutor
	{
		/// <summary>
		/// Resolved during type initialization, so a logger must be registered before any
		/// SafeExecutor member is first used.
		/// </summary>
		static readonly ILog log = Dependency.Resolve<ILog>();

		/// <summary>
		/// Backing field for the SynchronizationContext property; read it only through the property
		/// so the lazy resolution takes place.
		/// </summary>
		static ISynchronizationContext? synchronizationContext_UseProperty;

		#region ExecuteSafely
		/// <summary>
		/// Callers pass only the action; the compiler fills in the call site, which HandleError
		/// then reports.
		/// </summary>
		internal static void ExecuteSafely(Action action, [CallerMemberName] string memberName = default, [CallerFilePath] string filePath = default, [CallerLineNumber] int lineNumber = default)
		{
			try
			{
				action.Invoke();
			}
			catch (Exception error)
			{
				HandleError(error, filePath!, lineNumber, memberName!);
			}
		}

		#region ExecuteSafelyAsync
		/// <summary>
		/// Awaiting the task means exceptions thrown after the action's first await are caught too,
		/// not only synchronous ones.
		/// </summary>
		internal static async Task ExecuteSafelyAsync(Func<Task> action, [CallerMemberName] string memberName = default, [CallerFilePath] string filePath = default, [CallerLineNumber] int lineNumber = default)
		{
			try
			{
				await action.Invoke();
			}
				catch (Exception error)
			{
				HandleError(error, filePath!, lineNumber, memberName!);
			}
		}

		#endregion
		#endregion
		#region BeginSafeInvoke
		/// <summary>
		/// Resolved on first access and then cached, so the context only has to be registered
		/// before the first scheduling call.
		/// </summary>
		static ISynchronizationContext SynchronizationContext => synchronizationContext_UseProperty ??= Dependency.Resolve<ISynchronizationContext>();

		/// <summary>
		/// As async void, this cannot be awaited by callers; the action runs later on the context,
		/// where ExecuteSafely handles its exceptions.
		/// </summary>
		internal static async void BeginSafeInvoke(Action action, int millisecondsDelay = 0, [CallerMemberName] string memberName = default!, [CallerFilePath] string filePath = default!, [CallerLineNumber] int lineNumber = default)
		{
			// A delay of zero or less posts immediately; for example, 500 waits half a second
			// before posting.
			if (millisecondsDelay > 0)
			{
				try { await Task.Delay(millisecondsDelay); }
				catch (TaskCanceledException) { return; }
			}

			// The caller's member, file and line are forwarded so a failure is attributed to the
			// original call site rather than to this method.
			SynchronizationContext.Post(() => ExecuteSafely(action, memberName, filePath, lineNumber), nameof(BeginSafeInvoke), CodeFilePath.GetPlatformRepoFile(), SourceLine.Number);
		}
		#endregion
		#region PushSafeInvoke
		/// <summary>
		/// Queues through PostWithDeferralAsync with the given deferral depth; the returned task is
		/// not awaited, so the caller continues at once.
		/// </summary>
		internal static void PushSafeInvoke(Action action, uint deferralDepth, [CallerMemberName] string memberName = default, [CallerFilePath] string filePath = default, [CallerLineNumber] int lineNumber = default) => SynchronizationContext.PostWithDeferralAsync(() => ExecuteSafely(action, memberName, filePath, lineNumber), deferralDepth, nameof(PushSafeInvoke), CodeFilePath.GetPlatformRepoFile(), SourceLine.Number).ConfigureAwait(false);
		#endregion

		#region BeginSafeInvokeAsync
		/// <summary>
		/// The returned task completes once the work has been posted, not when the action itself
		/// finishes.
		/// </summary>
		internal static async Task BeginSafeInvokeAsync(Func<Task> action, int millisecondsDelay = 0, [CallerMemberName] string memberName = default!, [CallerFilePath] string filePath = default!, [CallerLineNumber] int lineNumber = default)
		{
			if (millisecondsDelay > 0)
			{
				try { await Task.Delay(millisecondsDelay); }
				catch (TaskCanceledException) { return; }
			}

			SynchronizationContext.Post(() => ExecuteSafelyAsync(action, memberName, filePath, lineNumber).ConfigureAwait(false), nameof(BeginSafeInvokeAsync), CodeFilePath.GetPlatformRepoFile(), SourceLine.Number);
		}
		#endregion

		#region InvokeIfRequiredAsync
		/// <summary>
		/// Runs the action directly when no marshalling is required; otherwise it sends the action
		/// to the context and waits for it to finish.
		/// </summary>
		internal static async Task InvokeIfRequiredAsync(Func<Task> action, int millisecondsDelay = 0, [CallerMemberName] string memberName = default!, [CallerFilePath] string filePath = default!, [CallerLineNumber] int lineNumber = default)
		{
			if (millisecondsDelay > 0)
			{
				try { await Task.Delay(millisecondsDelay); }
				catch (TaskCanceledException) { return; }
			}

			if (SynchronizationContext.InvokeRequired)
			{
				// Send takes a plain delegate, so the async lambda's completion is tracked by this
				// completion source, which is set only after ExecuteSafelyAsync finishes; awaiting
				// its task is what makes the method wait for the whole action.
				var completionSource = new TaskCompletionSource<object?>();
				SynchronizationContext.Send(async () => { await ExecuteSafelyAsync(action, memberName, filePath, lineNumber); completionSource.SetResult(null); }, nameof(InvokeIfRequiredAsync), CodeFilePath.GetPlatformRepoFile(), SourceLine.Number);
				await completionSource.Task;
			}
			else
				await ExecuteSafelyAsync(action, memberName, filePath, lineNumber);
		}
		#endregion
		#region InvokeIfRequiredAsync
		/// <summary>
		/// Mirrors the async overload for a synchronous action, setting the completion source once
		/// ExecuteSafely returns.
		/// </summary>
		internal static async Task InvokeIfRequiredAsync(Action action, int millisecondsDelay = 0, [CallerMemberName] string memberName = default!, [CallerFilePath] string filePath = default!, [CallerLineNumber] int lineNumber = default)
		{
			if (millisecondsDelay > 0)
			{
				try { await Task.Delay(millisecondsDelay); }
				catch (TaskCanceledException) { return; }
			}

			if (SynchronizationContext.InvokeRequired)
			{
				var completionSource = new TaskCompletionSource<object?>();
				SynchronizationContext.Send(() => { ExecuteSafely(action, memberName, filePath, lineNumber); completionSource.SetResult(null); }, nameof(InvokeIfRequiredAsync), CodeFilePath.GetPlatformRepoFile(), SourceLine.Number);
				await completionSource.Task;
			}
			else
				ExecuteSafely(action, memberName, filePath, lineNumber);
		}
		#endregion

		/// <summary>
		/// Logs at fatal level with the original call site. It breaks into an attached debugger
		/// when the deployment config allows, and shows an error dialog in debug builds or when the
		/// setting enables it. The dialog call is not awaited, so this returns before the dialog
		/// closes.
		/// </summary>
		static void HandleError(Exception exception, string filePath, int lineNumber, string memberName)
		{
			log.Fatal(nameof(SafeExecutor), exception, memberName: memberName, filePath: filePath, lineNumber: lineNumber);
			if (DeploymentConfig.Instance.DebugBreakEnabled && Debugger.IsAttached)
				Debugger.Break();

			if (DeploymentConfigForShell.DebugBuild || ClientSettings.Instance.CommonSettings.ErrorDialogEnabled)
			{
				var message = $"SafeExecutor Error - file:{filePath} line:{lineNumber} member:{memberName} exception:{exception}";
				Dependency.Resolve<IDialogService>().ShowErrorAsync(message);
				if (DeploymentConfig.Instance.DebugBreakEnabled && Debugger.IsAttached)
					Debugger.Break();
			}
		}
	}
}
