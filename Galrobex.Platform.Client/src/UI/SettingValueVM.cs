/*
 * View model exposing one typed setting value over a SettingValueMemento. Every property reads and
 * writes the memento directly, so the memento is the only state, and any other holder of it sees
 * the edits. Each setter raises PropertyChanged only when the value actually differs. Replacing
 * the whole memento raises a single change for all properties.
 */
using Galrobex.Platform.SettingsModel;
using Galrobex.Platform.SettingsModel.RpcMessages;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform.UI;

public class SettingValueVM : ValidatingVMBase {
  #region BackingModel Property
  private SettingValueMemento model;
  /// <summary>
  /// The mutable model backing this ViewModel.
  /// </summary>
  public SettingValueMemento BackingModel {
    get => this.model;
    set {
      if (this.model != value) {
        this.model = value;
        // An empty property name signals that every property changed. This is needed because every
        // getter now reads from the new memento.
        this.OnPropertyChanged(string.Empty);
      }
    }
  }
  #endregion

  /// <summary>
  /// The constructors assign the field without raising PropertyChanged and use the memento as
  /// given; the title function is passed to the base class.
  /// </summary>
  [SetsRequiredMembers]
  public SettingValueVM(SettingValueMemento model) {
    this.model = model;
  }
  [SetsRequiredMembers]
  public SettingValueVM(SettingValueMemento model, Func<string> titleFunc) : base(titleFunc) {
    this.model = model;
  }
  #region SettingTypeId Property
  public SettingTypeId SettingTypeId {
    get => this.model.SettingTypeId;
    set {
      // Changing the type id leaves the other value properties as they are; nothing here clears
      // them.
      if (this.model.SettingTypeId != value) {
        this.model.SettingTypeId = value;
        this.OnPropertyChanged(nameof(this.SettingTypeId));
      }
    }
  }
  #endregion

  #region IntValue Property
  public int? IntValue {
    get => this.model.IntValue;
    set {
      // This is a nullable comparison, so switching between null and 0 counts as a change and
      // notifies.
      if (this.model.IntValue != value) {
        this.model.IntValue = value;
        this.OnPropertyChanged(nameof(this.IntValue));
      }
    }
  }
  #endregion

  #region FloatValue Property
  public double? FloatValue {
    get => this.model.FloatValue;
    set {
      if (this.model.FloatValue != value) {
        this.model.FloatValue = value;
        this.OnPropertyChanged(nameof(this.FloatValue));
      }
    }
  }
  #endregion

  #region BoolValue Property
  public bool? BoolValue {
    get => this.model.BoolValue;
    set {
      if (this.model.BoolValue != value) {
        this.model.BoolValue = value;
        this.OnPropertyChanged(nameof(this.BoolValue));
      }
    }
  }
  #endregion

  #region GuidValue Property
  public Guid? GuidValue {
    get => this.model.GuidValue;
    set {
      if (this.model.GuidValue != value) {
        this.model.GuidValue = value;
        this.OnPropertyChanged(nameof(this.GuidValue));
      }
    }
  }
  #endregion

  #region DateTimeValue Property
  public DateTime? DateTimeValue {
    get => this.model.DateTimeValue;
    set {
      if (this.model.DateTimeValue != value) {
        this.model.DateTimeValue = value;
        this.OnPropertyChanged(nameof(this.DateTimeValue));
      }
    }
  }
  #endregion

  #region LongValue Property
  public long? LongValue {
    get => this.model.LongValue;
    set {
      if (this.model.LongValue != value) {
        this.model.LongValue = value;
        this.OnPropertyChanged(nameof(this.LongValue));
      }
    }
  }
  #endregion

  #region StringValue Property
  public string? StringValue {
    get => this.model.StringValue;
    set {
      if (this.model.StringValue != value) {
        this.model.StringValue = value;
        this.OnPropertyChanged(nameof(this.StringValue));
      }
    }
  }
  #endregion

  #region BlobValue Property
  public byte[]? BlobValue {
    get => this.model.BlobValue;
    set {
      // Arrays compare by reference. A new array with equal bytes still notifies, while changing
      // bytes inside the current array raises nothing.
      if (this.model.BlobValue != value) {
        this.model.BlobValue = value;
        this.OnPropertyChanged(nameof(this.BlobValue));
      }
    }
  }
  #endregion
}
