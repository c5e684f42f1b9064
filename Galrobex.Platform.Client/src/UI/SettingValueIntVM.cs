/*
 * Validating view model for an integer setting: Value reads and writes IntValue on a shared
 * memento. ValidateAsync sends checks of Value to the supplied ISettingValidator before falling
 * back to the base validation.
 */
using Calcium;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.SettingsModel;
using Galrobex.Platform.SettingsModel.RpcMessages;
using System;
using System.Threading.Tasks;
using Calcium.UIModel;
using Calcium.UIModel.Validation;
using Galrobex.Shell.SourceGeneration;

namespace Galrobex.Platform.UI;

public partial class SettingValueIntVM : ValidatingVMBase, ISettingValueVM {
  private readonly SettingValueMemento memento;
  private readonly ISettingValidator validator;

  SettingValueMemento ISettingValueVM.Memento => this.memento;

  /// <summary>
  /// Value is registered with the error notifier through a getter, so each validation reads the
  /// memento's current value.
  /// </summary>
  public SettingValueIntVM(SettingValueMemento memento, ISettingValidator validator) {
    this.memento = memento;
    this.validator = validator;

    // Overriding validation in VM
    DataErrorNotifier.AddValidationProperty(nameof(this.Value), () => this.Value);
  }

  public override Task<ValidationCompleteEventArgs> ValidateAsync(string propertyName, object? value) {
    try {
      if (propertyName == nameof(this.Value)) {
        // The resource resolver is fetched from the container on every call. If the validator
        // reports errors they are returned; otherwise the base class validates.
        var resourceResolver = Dependency.Resolve<IResourceResolver>();
        if (!validator.IsValid(value, resourceResolver, out var errors))
          return Task.FromResult<ValidationCompleteEventArgs>(new(propertyName, errors));
      }
      return base.ValidateAsync(propertyName, value);
    } catch (Exception ex) {
      // Exceptions become a faulted task instead of escaping synchronously, so they surface when
      // the result is awaited.
      return Task.FromException<ValidationCompleteEventArgs>(ex);
    }
  }


  #region Value Property
  public int? Value {
    get => this.memento.IntValue;
    set {
      if (this.memento.IntValue != value) {
        this.memento.IntValue = value;
        this.OnPropertyChanged(nameof(this.Value));
      }
    }
  }
  #endregion
}
