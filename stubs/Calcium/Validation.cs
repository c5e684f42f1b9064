/*
 * Stand-in for the Calcium framework, which no registry serves; written from the project's callers.
 * Property validation for view models: a DataErrorNotifier watches the properties registered with
 * it, asks its IValidateData to validate each changed value, and reports the errors through
 * INotifyDataErrorInfo's members. Errors added by hand stay until removed or revalidated.
 */
using System.Collections;
using System.ComponentModel;

namespace Calcium.UIModel.Validation
{
	public interface IDataValidationError
	{
		Guid Id { get; }

		string ErrorMessage { get; }
	}

	public class DataValidationError : IDataValidationError
	{
		public DataValidationError(Guid id, string message)
		{
			Id = id;
			ErrorMessage = message;
		}

		public Guid Id { get; }

		public string ErrorMessage { get; }

		public override string ToString() => ErrorMessage;

		public override bool Equals(object? obj) => obj is IDataValidationError other && other.Id == Id && other.ErrorMessage == ErrorMessage;

		public override int GetHashCode() => HashCode.Combine(Id, ErrorMessage);
	}

	public class ValidationCompleteEventArgs : EventArgs
	{
		public ValidationCompleteEventArgs(string propertyName, IEnumerable<IDataValidationError>? issues = null)
		{
			PropertyName = propertyName;
			Errors = issues?.ToArray() ?? Array.Empty<IDataValidationError>();
		}

		public string PropertyName { get; }

		public IReadOnlyList<IDataValidationError> Errors { get; }
	}

	public interface IValidateData
	{
		Task<ValidationCompleteEventArgs> ValidateAsync(string propertyName, object? value);
	}

	/// <summary>Marks a property that the data error notifier validates with the others.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class ValidateAttribute : Attribute
	{
	}

	public class DataErrorNotifier
	{
		readonly IValidateData validator;
		readonly Dictionary<string, Func<object?>> properties = new();
		readonly Dictionary<string, List<IDataValidationError>> errors = new();
		readonly object sync = new();

		public DataErrorNotifier(INotifyPropertyChanged owner, IValidateData validator)
		{
			ArgumentNullException.ThrowIfNull(owner);
			this.validator = validator ?? throw new ArgumentNullException(nameof(validator));
			owner.PropertyChanged += OnOwnerPropertyChanged;

			foreach (var property in owner.GetType().GetProperties())
			{
				if (property.IsDefined(typeof(ValidateAttribute), true))
					AddValidationProperty(property.Name, () => property.GetValue(owner));
			}
		}

		public event EventHandler<DataErrorsChangedEventArgs>? ErrorsChanged;

		/// <summary>While false, validation results are kept but not reported.</summary>
		public bool Enabled { get; set; } = true;

		public bool HasErrors
		{
			get
			{
				if (!Enabled)
					return false;

				lock (sync)
					return errors.Values.Any(list => list.Count > 0);
			}
		}

		public void AddValidationProperty(string propertyName, Func<object?> valueFunc)
		{
			ArgumentException.ThrowIfNullOrEmpty(propertyName);
			ArgumentNullException.ThrowIfNull(valueFunc);
			lock (sync)
				properties[propertyName] = valueFunc;
		}

		public IEnumerable GetErrors(string? propertyName)
		{
			if (!Enabled)
				return Array.Empty<IDataValidationError>();

			lock (sync)
			{
				if (string.IsNullOrEmpty(propertyName))
					return errors.Values.SelectMany(list => list).ToArray();

				return errors.TryGetValue(propertyName, out var list) ? list.ToArray() : Array.Empty<IDataValidationError>();
			}
		}

		public void AddPropertyError(string propertyName, IDataValidationError error)
		{
			lock (sync)
			{
				if (!errors.TryGetValue(propertyName, out var list))
					errors[propertyName] = list = new List<IDataValidationError>();

				if (list.Any(existing => existing.Id == error.Id))
					return;

				list.Add(error);
			}

			RaiseErrorsChanged(propertyName);
		}

		public void RemovePropertyError(string propertyName, Guid errorId)
		{
			lock (sync)
			{
				if (!errors.TryGetValue(propertyName, out var list) || list.RemoveAll(error => error.Id == errorId) == 0)
					return;
			}

			RaiseErrorsChanged(propertyName);
		}

		public async Task ValidateAllAsync()
		{
			KeyValuePair<string, Func<object?>>[] snapshot;
			lock (sync)
				snapshot = properties.ToArray();

			foreach (var (name, valueFunc) in snapshot)
				await ValidatePropertyAsync(name, valueFunc());
		}

		public void RaiseErrorsChanged(string? propertyName = null)
		{
			if (propertyName != null)
			{
				ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
				return;
			}

			string[] names;
			lock (sync)
				names = errors.Keys.Concat(properties.Keys).Distinct().ToArray();

			foreach (var name in names)
				ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(name));
		}

		async void OnOwnerPropertyChanged(object? sender, PropertyChangedEventArgs e)
		{
			Func<object?>? valueFunc;
			lock (sync)
			{
				if (e.PropertyName == null || !properties.TryGetValue(e.PropertyName, out valueFunc))
					return;
			}

			try
			{
				await ValidatePropertyAsync(e.PropertyName, valueFunc());
			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.WriteLine($"Validation of {e.PropertyName} failed: {ex}");
			}
		}

		async Task ValidatePropertyAsync(string propertyName, object? value)
		{
			var result = await validator.ValidateAsync(propertyName, value);
			bool changed;
			lock (sync)
			{
				errors.TryGetValue(propertyName, out var previous);
				changed = !(previous ?? new List<IDataValidationError>()).SequenceEqual(result.Errors);
				errors[propertyName] = result.Errors.ToList();
			}

			if (changed)
				RaiseErrorsChanged(propertyName);
		}
	}
}
