/*
 * Base for shell view models that report validation errors through INotifyDataErrorInfo by handing
 * all error tracking to a lazily created DataErrorNotifier built with this object. The notifier
 * validates by calling back into ValidateAsync, which subclasses override per property. A
 * SpamFreeLog wrapper around Log is likewise created on first use.
 */
using Calcium.UIModel.Validation;
using Galrobex.Platform.Logging;
using Galrobex.Shell.UI;
using System;
using System.Collections;
using System.ComponentModel;
using System.Threading.Tasks;
using Calcium.Logging;

namespace Galrobex.Platform.UI;


/// <summary>
/// Presentation-logic for MVVM.<br/>
/// Designed for use with <seealso cref="IValidateData" />
/// If it's a UI view, it's a ViewModel!
/// </summary>
public abstract class ValidatingVMBase
	: ShellViewModelBase
	, INotifyDataErrorInfo
	, IValidateData
	{
	readonly Lazy<DataErrorNotifier> errorNotifier;
	readonly Lazy<SpamFreeLog> spamFreeLog;

	protected ValidatingVMBase() : this(null)
		{
		}

	protected ValidatingVMBase(Func<string>? titleFunc)
		: base(titleFunc)
		{
		// The lambdas capture this, so nothing reads Log or builds the notifier during
		// construction.
		spamFreeLog=new Lazy<SpamFreeLog>(()=>new SpamFreeLog(this.Log));

		errorNotifier = new Lazy<DataErrorNotifier>(()=>new DataErrorNotifier(this, this));
		}

	/// <summary>
	/// Subscribing or unsubscribing forwards to the notifier, creating it on first use.
	/// </summary>
	event EventHandler<DataErrorsChangedEventArgs> INotifyDataErrorInfo.ErrorsChanged
		{
		add {DataErrorNotifier.ErrorsChanged+=value;}
		remove { DataErrorNotifier.ErrorsChanged-=value;}
		}

	IEnumerable INotifyDataErrorInfo.GetErrors(string? propertyName)
		{
		return DataErrorNotifier.GetErrors(propertyName);
		}

	public DataErrorNotifier DataErrorNotifier
		{
		get
			{
			return errorNotifier.Value;
			}
		}
		protected ILog SpamFreeLog
			{
			get {return spamFreeLog.Value;}
			}
	/// <summary>
	/// If any data validation error occurred, HasErrors is true.
	/// </summary>
	public virtual bool HasErrors
		{
		get
			{
			// Reading this also creates the notifier if it does not exist yet.
			return DataErrorNotifier?.HasErrors ?? false;
			}
		}

	/// <summary>
	/// Checks all properties for data validation errors.
	/// Results are reported to <see cref="INotifyDataErrorInfo" />, 
	/// which can be databound through <seealso cref="HasErrors" />
	/// </summary>
	public virtual async Task ValidateAllAsync()
		{
		await DataErrorNotifier.ValidateAllAsync();
		}

	/// <summary>
	/// Used by <seealso cref="DataErrorNotifier" />, who calls this method to perform validation.
	/// </summary>
	public virtual Task<ValidationCompleteEventArgs> ValidateAsync(string propertyName, object? value)
		{
		// The default completes at once with an empty error list for any property, so a subclass
		// that does not override this never reports errors.
		return Task.FromResult(new ValidationCompleteEventArgs(propertyName, Array.Empty<DataValidationError>()));
		}
	}
