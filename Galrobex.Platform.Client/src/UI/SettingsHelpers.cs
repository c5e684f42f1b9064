/*
 * Seven view models, one per setting value type (double, bool, Guid, DateTime, long, string, byte
 * array), each edit one typed slot of a SettingValueMemento passed in by reference and never
 * copied. All follow one pattern. The constructor registers Value with the data error notifier.
 * The Value setter writes straight into the memento and raises a change notice only when the
 * stored value differs. ValidateAsync runs the injected ISettingValidator on Value before
 * deferring to the base class. Edits are read back through the explicit ISettingValueVM.Memento
 * rather than through Value.
 */
using Calcium;
using Calcium.UIModel.Validation;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.SettingsModel;
using Galrobex.Platform.SettingsModel.RpcMessages;

namespace Galrobex.Platform.UI;

public class SettingValueFloatVM : ValidatingVMBase, ISettingValueVM
{
	readonly SettingValueMemento memento;
	readonly ISettingValidator validator;

	/// <summary>
	/// Returns the same instance the setter writes into, so reading it after edits yields the
	/// current value with no copy step.
	/// </summary>
	SettingValueMemento ISettingValueVM.Memento => memento;

	public SettingValueFloatVM(SettingValueMemento memento, ISettingValidator validator)
	{
		this.memento = memento;
		this.validator = validator;

		// The lambda reads Value at each call, so the notifier sees the memento's current contents
		// rather than the value at construction.
		DataErrorNotifier.AddValidationProperty(nameof(Value), () => this.Value);
	}

	/// <summary>
	/// Only Value goes through the setting validator. A failing check returns its errors at once
	/// and skips base validation, while a passing check or any other property name falls through to
	/// the base class.
	/// </summary>
	public override Task<ValidationCompleteEventArgs> ValidateAsync(string propertyName, object? value)
	{
		try
		{
			if (propertyName == nameof(Value))
			{
				var resolver = Dependency.Resolve<IResourceResolver>();
				if (!validator.IsValid(value, resolver, out var errors))
					return Task.FromResult(new ValidationCompleteEventArgs(propertyName, errors));
			}

			return base.ValidateAsync(propertyName, value);
		}
		catch (Exception ex)
		{
			// Any exception from resolving, validating or the base call becomes a faulted task
			// instead of being thrown, so the caller sees it when awaiting.
			return Task.FromException<ValidationCompleteEventArgs>(ex);
		}
	}

	public double? Value
	{
		get => memento.FloatValue;
		set
		{
			// Lifted nullable equality means null equals only null and NaN never equals itself, so
			// assigning NaN again always stores and notifies.
			if (memento.FloatValue == value) return;
			// The memento is updated before the notice so handlers reading Value get the new
			// number.
			memento.FloatValue = value;
			OnPropertyChanged(nameof(Value));
		}
	}
}

public partial class SettingValueBoolVM : ValidatingVMBase, ISettingValueVM
{
	readonly SettingValueMemento memento;
	readonly ISettingValidator validator;

	SettingValueMemento ISettingValueVM.Memento => memento;

	public SettingValueBoolVM(SettingValueMemento memento, ISettingValidator validator)
	{
		this.memento = memento;
		this.validator = validator;

		DataErrorNotifier.AddValidationProperty(nameof(Value), () => this.Value);
	}

	public override Task<ValidationCompleteEventArgs> ValidateAsync(string propertyName, object? value)
	{
		try
		{
			if (propertyName == nameof(Value))
			{
				var resolver = Dependency.Resolve<IResourceResolver>();
				if (!validator.IsValid(value, resolver, out var errors))
					return Task.FromResult(new ValidationCompleteEventArgs(propertyName, errors));
			}

			return base.ValidateAsync(propertyName, value);
		}
		catch (Exception ex)
		{
			return Task.FromException<ValidationCompleteEventArgs>(ex);
		}
	}

	public bool? Value
	{
		get => memento.BoolValue;
		set
		{
			// For bool? the states true, false and null are all distinct, so going from false to
			// null counts as a change.
			if (memento.BoolValue == value) return;
			memento.BoolValue = value;
			OnPropertyChanged(nameof(Value));
		}
	}
}

public class SettingValueGuidVM : ValidatingVMBase, ISettingValueVM
{
	readonly SettingValueMemento memento;
	readonly ISettingValidator validator;

	SettingValueMemento ISettingValueVM.Memento => memento;

	public SettingValueGuidVM(SettingValueMemento memento, ISettingValidator validator)
	{
		this.memento = memento;
		this.validator = validator;

		DataErrorNotifier.AddValidationProperty(nameof(Value), () => this.Value);
	}

	public override Task<ValidationCompleteEventArgs> ValidateAsync(string propertyName, object? value)
	{
		try
		{
			if (propertyName == nameof(Value))
			{
				var resolver = Dependency.Resolve<IResourceResolver>();
				if (!validator.IsValid(value, resolver, out var errors))
					return Task.FromResult(new ValidationCompleteEventArgs(propertyName, errors));
			}

			return base.ValidateAsync(propertyName, value);
		}
		catch (Exception ex)
		{
			return Task.FromException<ValidationCompleteEventArgs>(ex);
		}
	}

	public Guid? Value
	{
		get => memento.GuidValue;
		set
		{
			// Guid equality compares every byte of the id, so only a different id or a switch to
			// or from null causes a write.
			if (memento.GuidValue == value) return;
			memento.GuidValue = value;
			OnPropertyChanged(nameof(Value));
		}
	}
}

public class SettingValueDateTimeVM : ValidatingVMBase, ISettingValueVM
{
	readonly SettingValueMemento memento;
	readonly ISettingValidator validator;

	SettingValueMemento ISettingValueVM.Memento => memento;

	public SettingValueDateTimeVM(SettingValueMemento memento, ISettingValidator validator)
	{
		this.memento = memento;
		this.validator = validator;

		DataErrorNotifier.AddValidationProperty(nameof(Value), () => this.Value);
	}

	public override Task<ValidationCompleteEventArgs> ValidateAsync(string propertyName, object? value)
	{
		try
		{
			if (propertyName == nameof(Value))
			{
				var resolver = Dependency.Resolve<IResourceResolver>();
				if (!validator.IsValid(value, resolver, out var errors))
					return Task.FromResult(new ValidationCompleteEventArgs(propertyName, errors));
			}

			return base.ValidateAsync(propertyName, value);
		}
		catch (Exception ex)
		{
			return Task.FromException<ValidationCompleteEventArgs>(ex);
		}
	}

	public DateTime? Value
	{
		get => memento.DateTimeValue;
		set
		{
			// DateTime equality compares ticks and ignores Kind, so assigning the same instant
			// with a different Kind is dropped and the memento keeps its old Kind.
			if (memento.DateTimeValue == value) return;
			memento.DateTimeValue = value;
			OnPropertyChanged(nameof(Value));
		}
	}
}

public class SettingValueLongVM : ValidatingVMBase, ISettingValueVM
{
	readonly SettingValueMemento memento;
	readonly ISettingValidator validator;

	SettingValueMemento ISettingValueVM.Memento => memento;

	public SettingValueLongVM(SettingValueMemento memento, ISettingValidator validator)
	{
		this.memento = memento;
		this.validator = validator;

		DataErrorNotifier.AddValidationProperty(nameof(Value), () => this.Value);
	}

	public override Task<ValidationCompleteEventArgs> ValidateAsync(string propertyName, object? value)
	{
		try
		{
			if (propertyName == nameof(Value))
			{
				var resolver = Dependency.Resolve<IResourceResolver>();
				if (!validator.IsValid(value, resolver, out var errors))
					return Task.FromResult(new ValidationCompleteEventArgs(propertyName, errors));
			}

			return base.ValidateAsync(propertyName, value);
		}
		catch (Exception ex)
		{
			return Task.FromException<ValidationCompleteEventArgs>(ex);
		}
	}

	public long? Value
	{
		get => memento.LongValue;
		set
		{
			// Zero and null differ here, so clearing a 0 to null still stores and notifies.
			if (memento.LongValue == value) return;
			memento.LongValue = value;
			OnPropertyChanged(nameof(Value));
		}
	}
}

public partial class SettingValueStringVM : ValidatingVMBase, ISettingValueVM
{
	readonly SettingValueMemento memento;
	readonly ISettingValidator validator;

	SettingValueMemento ISettingValueVM.Memento => memento;

	public SettingValueStringVM(SettingValueMemento memento, ISettingValidator validator)
	{
		this.memento = memento;
		this.validator = validator;

		DataErrorNotifier.AddValidationProperty(nameof(Value), () => this.Value);
	}

	public override Task<ValidationCompleteEventArgs> ValidateAsync(string propertyName, object? value)
	{
		try
		{
			if (propertyName == nameof(Value))
			{
				var resolver = Dependency.Resolve<IResourceResolver>();
				if (!validator.IsValid(value, resolver, out var errors))
					return Task.FromResult(new ValidationCompleteEventArgs(propertyName, errors));
			}

			return base.ValidateAsync(propertyName, value);
		}
		catch (Exception ex)
		{
			return Task.FromException<ValidationCompleteEventArgs>(ex);
		}
	}

	public string? Value
	{
		get => memento.StringValue;
		set
		{
			// String == compares contents ordinally, so an equal string from another instance is
			// ignored, while null and the empty string count as different.
			if (memento.StringValue == value) return;
			memento.StringValue = value;
			OnPropertyChanged(nameof(Value));
		}
	}
}

public class SettingValueBlobVM : ValidatingVMBase, ISettingValueVM
{
	readonly SettingValueMemento memento;
	readonly ISettingValidator validator;

	SettingValueMemento ISettingValueVM.Memento => memento;

	public SettingValueBlobVM(SettingValueMemento memento, ISettingValidator validator)
	{
		this.memento = memento;
		this.validator = validator;

		DataErrorNotifier.AddValidationProperty(nameof(Value), () => this.Value);
	}

	public override Task<ValidationCompleteEventArgs> ValidateAsync(string propertyName, object? value)
	{
		try
		{
			if (propertyName == nameof(Value))
			{
				var resolver = Dependency.Resolve<IResourceResolver>();
				if (!validator.IsValid(value, resolver, out var errors))
					return Task.FromResult(new ValidationCompleteEventArgs(propertyName, errors));
			}

			return base.ValidateAsync(propertyName, value);
		}
		catch (Exception ex)
		{
			return Task.FromException<ValidationCompleteEventArgs>(ex);
		}
	}

	public byte[]? Value
	{
		get => memento.BlobValue;
		set
		{
			// Arrays compare by reference, so a new array with the same bytes still replaces the
			// stored one and notifies, while changing bytes inside the stored array raises no
			// notice.
			if (memento.BlobValue == value) return;
			memento.BlobValue = value;
			OnPropertyChanged(nameof(Value));
		}
	}
}
