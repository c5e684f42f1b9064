/*
 * Stand-in for the Calcium framework, which no registry serves; written from the project's callers.
 * Property-change plumbing shared by models and view models.
 */
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using Calcium.Concurrency;

namespace Calcium.ComponentModel
{
	public enum AssignmentResult
	{
		AlreadyAssigned,
		Success,
		/// <summary>Same as <see cref="Success"/>: the field took a new value.</summary>
		Modified = Success,
	}

	/// <summary>
	/// Raises PropertyChanged when a field set through <see cref="Set{T}"/> takes a new value; off
	/// the UI thread, the event is posted to the registered UI context.
	/// </summary>
	public abstract class ObservableBase : INotifyPropertyChanged
	{
		readonly bool enableEvents;
		readonly bool suppressErrorOnInvalidNames;
		readonly object? assignmentLock;
		readonly bool isGuardedByDispatcher;

		/// <param name="enableEvents">When false, no PropertyChanged event is raised.</param>
		/// <param name="suppressErrorOnInvalidNames">When false, a change raised for a name that is no
		/// property of this type is reported to the debug output.</param>
		/// <param name="makeThreadSafe">When true, assignments through Set are made under a lock.</param>
		/// <param name="isGuardedByDispatcher">When true, a change raised off the UI thread is raised
		/// on the UI thread instead.</param>
		protected ObservableBase(bool enableEvents = true, bool suppressErrorOnInvalidNames = false, bool makeThreadSafe = false,
			bool isGuardedByDispatcher = true)
		{
			this.enableEvents = enableEvents;
			this.isGuardedByDispatcher = isGuardedByDispatcher;
			this.suppressErrorOnInvalidNames = suppressErrorOnInvalidNames;
			assignmentLock = makeThreadSafe ? new object() : null;
		}

		public event PropertyChangedEventHandler? PropertyChanged;

		protected AssignmentResult Set<T>(ref T field, T value, [CallerMemberName] string propertyName = "")
		{
			if (assignmentLock != null)
			{
				lock (assignmentLock)
				{
					if (EqualityComparer<T>.Default.Equals(field, value))
						return AssignmentResult.AlreadyAssigned;

					field = value;
				}
			}
			else
			{
				if (EqualityComparer<T>.Default.Equals(field, value))
					return AssignmentResult.AlreadyAssigned;

				field = value;
			}

			OnPropertyChanged(propertyName);
			return AssignmentResult.Success;
		}

		protected AssignmentResult Set<T>(string propertyName, ref T field, T value) => Set(ref field, value, propertyName);

		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = "")
		{
			var handler = PropertyChanged;
			if (handler == null || !enableEvents)
				return;

			if (!suppressErrorOnInvalidNames && !string.IsNullOrEmpty(propertyName)
				&& !GetType().GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
					| System.Reflection.BindingFlags.NonPublic).Any(p => p.Name == propertyName))
				System.Diagnostics.Debug.WriteLine($"{GetType()} raised a change for '{propertyName}', which is no property.");

			var args = new PropertyChangedEventArgs(propertyName);
			if (isGuardedByDispatcher && Dependency.IsRegistered<ISynchronizationContext>()
				&& Dependency.TryResolve<ISynchronizationContext>(out var context) && context.InvokeRequired)
			{
				context.Post(() => handler(this, args));
				return;
			}

			handler(this, args);
		}

		protected void RaisePropertyChanged(string propertyName) => OnPropertyChanged(propertyName);
	}

	public interface ISupportInitialization
	{
		Task InitAsync(CancellationToken cancellationToken = default);
	}

	public interface IAsyncLifecycle
	{
	}

	/// <summary>An object that holds another object and can hand it back or let it go.</summary>
	public interface IAttachObject<T>
	{
		void AttachObject(T item);

		T DetachObject();

		T GetObject();
	}

	public static class UICultureUtility
	{
		/// <summary>Sets the current UI culture by name; false when the name is no culture.</summary>
		public static bool TrySetUICulture(string? cultureName)
		{
			if (string.IsNullOrWhiteSpace(cultureName))
				return false;

			try
			{
				var culture = CultureInfo.GetCultureInfo(cultureName);
				CultureInfo.CurrentUICulture = culture;
				CultureInfo.DefaultThreadCurrentUICulture = culture;
				return true;
			}
			catch (CultureNotFoundException)
			{
				return false;
			}
		}
	}
}
