/*
 * View model for the single text field of a text-question dialog. Text is validated through a
 * DataErrorNotifier that calls the validator given to the constructor, and HasErrors, GetErrors
 * and ErrorsChanged all forward to that notifier. Validation can be switched off, and switching it
 * on raises ErrorsChanged so any pending errors appear.
 */
using Calcium;
using Calcium.UIModel.Validation;
using Galrobex.Shell.Commanding;
using Galrobex.Shell.Localizability.LocalizedResources;
using Galrobex.Shell.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;

namespace Galrobex.Shell.DialogModel;

public class TextDialogVM : ShellViewModelBase, INotifyDataErrorInfo, IValidateData
{
    /// <summary>
    /// Tracks errors for Text only, the one property registered in the constructor.
    /// </summary>
    private readonly DataErrorNotifier errorNotifier;

    private string? text;

    public string? Text
    {
        get { return this.text; }
        set { this.Set(ref this.text, value); }
    }

    private readonly Func<string?, Task<PropertyValidationResult>> validator;

    public TextDialogVM(Func<string?, Task<PropertyValidationResult>> validator)
    {
        // A null validator throws here, so validation always has a function to call.
        this.validator = AssertArg.IsNotNull(validator, nameof(validator));

        this.errorNotifier = new DataErrorNotifier(this, this);
        this.errorNotifier.AddValidationProperty(nameof(this.Text), () => this.Text);
    }

    public bool HasErrors => this.errorNotifier.HasErrors;

    public event EventHandler<DataErrorsChangedEventArgs>? ErrorsChanged
    {
        add => this.errorNotifier.ErrorsChanged += value;
        remove => this.errorNotifier.ErrorsChanged -= value;
    }

    public IEnumerable GetErrors(string? propertyName)
    {
        return this.errorNotifier.GetErrors(propertyName);
    }

    /// <summary>
    /// Wait for validation to finish.
    /// </summary>
    /// <returns>
    /// A task that can be awaited.
    /// </returns>
    public async Task ValidateAll()
    {
        await this.errorNotifier.ValidateAllAsync();
    }


    public bool ValidationEnabled
    {
        get { return this.errorNotifier.Enabled; }
        set
        {
            // Only a real change acts, so setting the same value twice raises nothing.
            if (value != this.errorNotifier.Enabled)
            {
                this.errorNotifier.Enabled = value;
                if (value)
                {
                    // Trigger any validation errors.
                    this.errorNotifier.RaiseErrorsChanged();
                }
            }
        }
    }

    /// <summary>
    /// Run validation for the given property name and value. Return validation result.
    /// </summary>
    /// <param name="propertyName">
    /// The property name to validate.
    /// </param>
    /// <param name="value">
    /// The value to validate.
    /// </param>
    /// <returns>A Task returning a ValidationCompleteEventArgs when validation is complete.</returns>
    public async Task<ValidationCompleteEventArgs> ValidateAsync(string? propertyName, object? value)
    {
        // Only Text is validated; any other property name gets an empty, valid result.
        if (propertyName == nameof(this.Text))
        {
            // The value is turned into text with ToString and null stays null; a valid result
            // falls through to the no-error return below.
            var result = await this.validator(value?.ToString());
            if (!result.Valid)
            {
                return new ValidationCompleteEventArgs(propertyName, result.Errors);
            }
        }

        return new ValidationCompleteEventArgs(propertyName!);
    }
}
