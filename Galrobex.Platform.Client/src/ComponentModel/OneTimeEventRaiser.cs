/*
 * Wraps an AsyncEvent so it can be raised at most once. The first RaiseEventAsync sets raised
 * under the lock, invokes every subscriber, then clears them, and later raises do nothing.
 * Subscribing after the raise throws, while unsubscribing is then ignored.
 */
using System;
using System.Threading.Tasks;

namespace Galrobex.Platform.ComponentModel
{
	public class OneTimeEventRaiser<T> where T : EventArgs
	{

		private readonly object locker = new object();

		private AsyncEvent<T> internalEvent = new AsyncEvent<T>();
		private volatile bool raised = false;

		public event Func<object, T, Task> Event
		{
			add
			{
				lock (locker)
				{
					if (!raised)
					{
						internalEvent += value;
					}
					else
					{
						throw new InvalidOperationException("Event already raised.");
					}
				}
			}
			remove
			{
				lock (locker)
				{
					if (!raised)
					{
						internalEvent -= value;
					}
				}
			}
		}
		
		public async Task RaiseEventAsync(object sender, T e)
		{
			lock (locker)
			{
				if (raised)
				{
					return;
				}
				raised = true;
			}
			try
			{
                await internalEvent.InvokeAsync(sender, e).NoSync();
			}
            finally
			{
				// Clearing in finally drops handler references even when a handler throws.
				internalEvent.Clear();
			}
		}

		public int SubscriberCount => internalEvent.SubscriberCount;

		public bool Raised => raised;
	}
}
