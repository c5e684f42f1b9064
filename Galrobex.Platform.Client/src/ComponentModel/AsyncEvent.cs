/*
 * Event whose handlers return tasks, so the code raising it can await every subscriber. The + and
 * - operators change a lazily created list under a lock, and each raise copies that list under the
 * same lock, so handlers added or removed during a raise affect only later raises. InvokeAsync
 * dispatches on Behavior: Parallel starts all handlers and waits for them together, while Serial
 * awaits them one by one. In both modes every handler runs even if earlier ones fail, and the
 * failures are thrown together as one AggregateException.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Galrobex.Platform.ComponentModel
{
	public class AsyncEvent<TEventArgs> where TEventArgs : EventArgs
	{
		private readonly object locker = new object();
		/// <summary>
		/// Null until the first subscription; every reader treats null as having no subscribers.
		/// </summary>
		private List<Func<object, TEventArgs, Task>>? invocationList;
		public int SubscriberCount
		{
			get
			{
				// Skips taking the lock when nothing has ever subscribed.
				if (invocationList == null)
					return 0;

				lock (locker)
					return invocationList?.Count ?? 0;
			}
		}

		public enum InvocationBehavior
		{
			Parallel,
			Serial,
		}

		public void Clear()
		{
			lock (locker)
				invocationList?.Clear();
		}

		/// <summary>
		/// Changes and returns the same instance, so e += h keeps the reference. A handler added
		/// twice is called twice.
		/// </summary>
		public static AsyncEvent<TEventArgs> operator +(AsyncEvent<TEventArgs> asyncEvent, Func<object, TEventArgs, Task> handler)
		{
			ArgumentNullException.ThrowIfNull(asyncEvent, nameof(asyncEvent));
			ArgumentNullException.ThrowIfNull(handler, nameof(handler));

			lock (asyncEvent.locker)
			{
				asyncEvent.EnsureInitialized();
				asyncEvent.invocationList!.Add(handler);
			}
            return asyncEvent;
		}

		[MemberNotNull(nameof(invocationList))]
		private void EnsureInitialized()
		{
			// You must lock call this before calling;
			invocationList ??= new List<Func<object, TEventArgs, Task>>();
		}

		/// <summary>
		/// List.Remove drops only the first match, so one of two duplicate subscriptions remains. A
		/// null event yields null instead of throwing.
		/// </summary>
		public static AsyncEvent<TEventArgs>? operator -(AsyncEvent<TEventArgs> asyncEvent, Func<object, TEventArgs, Task> handler)
		{
			ArgumentNullException.ThrowIfNull(handler, nameof(handler));
			if (asyncEvent == null)
				return null;

			lock (asyncEvent.locker)
				asyncEvent.invocationList?.Remove(handler);

            return asyncEvent;
		}

		/// <summary>
		/// Read on each InvokeAsync, so a change applies from the next raise onward.
		/// </summary>
		public InvocationBehavior Behavior { get; set; } = InvocationBehavior.Parallel;

        public Task InvokeAsync(object sender, TEventArgs eventArgs)
        {
			switch (Behavior)
			{
				case InvocationBehavior.Parallel:
					return InvokeInParallelAsync(sender, eventArgs);
				case InvocationBehavior.Serial:
					return InvokeInSerialAsync(sender, eventArgs);
				default:
					throw new InvalidOperationException($"Unknown InvocationBehavior {Behavior}");
			}
		}

		private async Task InvokeInSerialAsync(object sender, TEventArgs eventArgs)
        {
            List<Exception>? exceptions = null;
            List<Func<object, TEventArgs, Task>> invocationList;
            lock (locker)
            {
                if (this.invocationList == null)
                    return;
                // The snapshot is taken under the lock so handlers run outside it, and a handler
                // can subscribe or unsubscribe without disturbing this enumeration.
                invocationList = new(this.invocationList);
            }

            foreach (var callback in invocationList)
            {
                try
                {
                    await callback(sender, eventArgs);
                }
                catch (Exception error)
                {
                    // We want to invoke all subscribers in the invocation list no matter what.
                    exceptions ??= new();
                    exceptions.Add(error);
                }
            }

            // For example, with three handlers where the second throws, the first and third still
            // run, then one AggregateException holding that single error is thrown.
            if (exceptions != null)
                throw new AggregateException(exceptions);
        }

		private async Task InvokeInParallelAsync(object sender, TEventArgs eventArgs)
        {
			List<Func<object, TEventArgs, Task>> invocationList;
			lock (locker)
			{
				if (this.invocationList == null)
					return;
				invocationList = new(this.invocationList);
			}

			List<Task<Task>>? tasks;
			try
			{
                // InvokeHandlerSafely returns a faulted inner task instead of throwing, so WhenAll
                // waits for every handler rather than reacting to the first failure.
                tasks = invocationList
                    .Select(callback => InvokeHandlerSafely(callback, sender, eventArgs))
                    .ToList();
                await Task.WhenAll(tasks);
            }
			catch (Exception exception)
			{
				throw new AggregateException(exception);
			}

			// Gathers errors from both layers: a faulted outer task, or a faulted inner task
			// returned by InvokeHandlerSafely.
			List<Exception>? exceptions = null;
			foreach (var task in tasks)
			{
				if (task?.IsFaulted == true)
				{
					if (task.Exception?.InnerExceptions != null)
					{
						exceptions ??= new();
						exceptions.AddRange(task.Exception.InnerExceptions);
					}
				}
				else if (task.Result?.IsFaulted == true)
				{
					if (task.Result.Exception?.InnerExceptions != null)
					{
						exceptions ??= new();
						exceptions.AddRange(task.Result.Exception.InnerExceptions);
					}
				}
			}

			if (exceptions?.Count > 0)
				throw new AggregateException(exceptions);
		}

		/// <summary>
		/// Turns a thrown exception into a returned faulted Task, so the caller can inspect every
		/// outcome after all handlers have finished.
		/// </summary>
		private async Task<Task> InvokeHandlerSafely(Func<object, TEventArgs, Task> handler, object sender, TEventArgs eventArgs)
		{
			try
			{
				await handler.Invoke(sender, eventArgs);
				return Task.CompletedTask;
			}
			catch (Exception exception)
			{
				return Task.FromException(exception);
			}
		}
	}
}
