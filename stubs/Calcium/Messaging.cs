/*
 * Stand-in for the Calcium framework, which no registry serves; written from the project's callers.
 * A publish/subscribe messenger: a subscriber receives every published message whose type matches
 * one of its IMessageSubscriber<T> interfaces. Subscribers are held weakly.
 */
using System.Reflection;
using Calcium.Concurrency;
using Calcium.Messaging;

namespace Calcium.Messaging
{
	public interface IMessageSubscriber<in T>
	{
		Task ReceiveMessageAsync(T message);
	}

	public abstract class MessageBase<TPayload>
	{
		protected MessageBase(object? sender, TPayload payload)
		{
			Sender = sender;
			Payload = payload;
		}

		public object? Sender { get; }

		public TPayload Payload { get; }
	}

	public class Messenger : Calcium.Services.IMessenger
	{
		// Shared by every instance: the process has one message bus, so a messenger resolved before
		// the shell registers its own still reaches the same subscribers.
		static readonly List<WeakReference<object>> subscribers = new();
		// Which objects are subscribed, without keeping them alive; the list is swept of collected
		// subscribers each time it has doubled.
		static readonly System.Runtime.CompilerServices.ConditionalWeakTable<object, object> subscribed = new();
		static int sweepAt = 64;
		static readonly object sync = new();

		public void Subscribe(object subscriber)
		{
			ArgumentNullException.ThrowIfNull(subscriber);

			lock (sync)
			{
				if (!subscribed.TryAdd(subscriber, subscriber))
					return;

				if (subscribers.Count >= sweepAt)
				{
					subscribers.RemoveAll(r => !r.TryGetTarget(out _));
					sweepAt = Math.Max(64, subscribers.Count * 2);
				}

				subscribers.Add(new WeakReference<object>(subscriber));
			}
		}

		public void Unsubscribe(object subscriber)
		{
			lock (sync)
			{
				subscribed.Remove(subscriber);
				subscribers.RemoveAll(r => !r.TryGetTarget(out var existing) || ReferenceEquals(existing, subscriber));
			}
		}

		public async Task PublishAsync<TMessage>(TMessage message, bool requireUIThread = false, Type? recipientType = null)
		{
			ArgumentNullException.ThrowIfNull(message);

			var messageType = message.GetType();
			object[] targets;
			lock (sync)
			{
				targets = subscribers.Select(r => r.TryGetTarget(out var target) ? target : null)
					.Where(target => target != null && (recipientType == null || recipientType.IsInstanceOfType(target)))
					.ToArray()!;
			}

			foreach (var target in targets)
			{
				foreach (var (interfaceType, method) in GetReceivers(target.GetType(), messageType))
				{
					Task Deliver() => (Task)method.Invoke(target, new object[] { message })!;

					if (requireUIThread && Dependency.TryResolve<ISynchronizationContext>(out var context) && context.InvokeRequired)
					{
						var completion = new TaskCompletionSource();
						context.Post(async () =>
						{
							try
							{
								await Deliver();
								completion.SetResult();
							}
							catch (Exception ex)
							{
								completion.SetException(ex);
							}
						});
						await completion.Task.ConfigureAwait(false);
					}
					else
					{
						await Deliver().ConfigureAwait(false);
					}
				}
			}
		}

		public void PublishOnThreadPool<TMessage>(TMessage message, bool requireUIThread = false)
		{
			Task.Run(async () =>
			{
				try
				{
					await PublishAsync(message, requireUIThread).ConfigureAwait(false);
				}
				catch (Exception ex)
				{
					System.Diagnostics.Debug.WriteLine($"Message {typeof(TMessage)} failed: {ex}");
				}
			});
		}

		static IEnumerable<(Type InterfaceType, MethodInfo Method)> GetReceivers(Type subscriberType, Type messageType)
		{
			foreach (var interfaceType in subscriberType.GetInterfaces())
			{
				if (!interfaceType.IsGenericType || interfaceType.GetGenericTypeDefinition() != typeof(IMessageSubscriber<>))
					continue;

				if (!interfaceType.GetGenericArguments()[0].IsAssignableFrom(messageType))
					continue;

				yield return (interfaceType, interfaceType.GetMethod(nameof(IMessageSubscriber<object>.ReceiveMessageAsync))!);
			}
		}
	}
}

namespace Calcium.Services
{
	[Calcium.InversionOfControl.DefaultType(typeof(Calcium.Messaging.Messenger), Singleton = true)]
	public interface IMessenger
	{
		void Subscribe(object subscriber);

		void Unsubscribe(object subscriber);

		Task PublishAsync<TMessage>(TMessage message, bool requireUIThread = false, Type? recipientType = null);

		void PublishOnThreadPool<TMessage>(TMessage message, bool requireUIThread = false);
	}
}
