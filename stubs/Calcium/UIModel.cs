/*
 * Stand-in for the Calcium framework, which no registry serves; written from the project's callers.
 * The view-model base: property change, the messenger (a view model that implements
 * IMessageSubscriber<T> is subscribed when it is built), UI-thread dispatch and clean-up.
 */
using Calcium.ComponentModel;
using Calcium.Concurrency;
using Calcium.Services;
using System.ComponentModel;

namespace Calcium.UIModel
{
	/// <summary>A value that announces its changes through PropertyChanged.</summary>
	public interface IObservableValue<out T> : INotifyPropertyChanged
	{
		T Value { get; }
	}

	/// <summary>A value that announces each change of its own.</summary>
	public class Observable<T>(T value) : ObservableBase, IObservableValue<T>
	{
		T value = value;

		public T Value { get => value; set => Set(ref this.value, value); }
	}

	public interface IViewModel
	{
	}

	public abstract class ViewModelBase : ObservableBase, IViewModel
	{
		readonly Lazy<IMessenger> messenger = new(() => Dependency.Resolve<IMessenger>());

		protected ViewModelBase()
		{
			bool subscribes = GetType().GetInterfaces().Any(i => i.IsGenericType
				&& i.GetGenericTypeDefinition() == typeof(Calcium.Messaging.IMessageSubscriber<>));

			if (subscribes && Dependency.TryResolve<IMessenger>(out var registered))
				registered.Subscribe(this);
		}

		protected IMessenger Messenger => messenger.Value;

		/// <summary>Runs the action on the UI thread, at once when already there.</summary>
		protected void BeginInvoke(Action action)
		{
			if (Dependency.TryResolve<ISynchronizationContext>(out var context) && context.InvokeRequired)
				context.Post(action);
			else
				action();
		}

		/// <summary>Releases what the view model holds; it stops receiving messages.</summary>
		protected virtual void CleanUp()
		{
			if (Dependency.IsRegistered<IMessenger>())
				Messenger.Unsubscribe(this);
		}
	}

	/// <summary>Counts nested busy periods and reports whether any is open.</summary>
	public class BusyTracker
	{
		readonly Action<bool> setBusy;
		readonly Func<bool> getBusy;
		int depth;

		public BusyTracker(Func<bool> getBusy, Action<bool> setBusy)
		{
			this.getBusy = getBusy ?? throw new ArgumentNullException(nameof(getBusy));
			this.setBusy = setBusy ?? throw new ArgumentNullException(nameof(setBusy));
		}

		public bool Busy => getBusy();

		public IDisposable EnterBusy()
		{
			if (Interlocked.Increment(ref depth) == 1)
				setBusy(true);

			return new Exit(this);
		}

		sealed class Exit(BusyTracker tracker) : IDisposable
		{
			int disposed;

			public void Dispose()
			{
				if (Interlocked.Exchange(ref disposed, 1) == 0 && Interlocked.Decrement(ref tracker.depth) == 0)
					tracker.setBusy(false);
			}
		}
	}
}
