/*
 * Maps setting values to typed view models, choosing the class by SettingTypeId, and builds empty
 * messages for a given type. The message overload creates a new memento on each call, so the
 * returned view model edits that memento rather than the message. The memento overload shares the
 * given memento with the view model. All three switches list the same eight types, so a new
 * SettingTypeId needs a case in each or these methods throw.
 */
using Galrobex.Platform.SettingsModel;
using Galrobex.Platform.SettingsModel.RpcMessages;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Galrobex.Platform.UI;

internal static class SettingValueMessageExtensions {
  #region SettingValueMessage to SettingValueVM
  /// <summary>
  /// Returns a new viewmodel instance of <see cref="ISettingValueVM"/> initialized from this model (message/memento).
  /// </summary>
  public static ISettingValueVM ToViewModel(this SettingValueMessage message, ISettingValidator validator) {
    // For example, a message with SettingTypeId.BoolValue yields a SettingValueBoolVM over a fresh
    // memento built from that message, and the validator is passed through unchanged.
    switch (message.SettingTypeId) {
    case SettingTypeId.IntValue:
      return new SettingValueIntVM(new SettingValueMemento(message), validator);
    case SettingTypeId.FloatValue:
      return new SettingValueFloatVM(new SettingValueMemento(message), validator);
    case SettingTypeId.BoolValue:
      return new SettingValueBoolVM(new SettingValueMemento(message), validator);
    case SettingTypeId.GuidValue:
      return new SettingValueGuidVM(new SettingValueMemento(message), validator);
    case SettingTypeId.DateTimeValue:
      return new SettingValueDateTimeVM(new SettingValueMemento(message), validator);
    case SettingTypeId.LongValue:
      return new SettingValueLongVM(new SettingValueMemento(message), validator);
    case SettingTypeId.StringValue:
      return new SettingValueStringVM(new SettingValueMemento(message), validator);
    case SettingTypeId.BlobValue:
      return new SettingValueBlobVM(new SettingValueMemento(message), validator);
    // Any type outside the eight cases throws NotImplementedException naming the type id.
    default:
      throw new NotImplementedException("Unimplemented for SettingTypeId: " + message.SettingTypeId.ToString());
    }
  }

  /// <summary>
  /// Returns a new message instance of <see cref="SettingValueMessage"/> with type-proper default values all set to <see langword="null"/>
  /// that denote an unspecified value.
  /// </summary>
  public static SettingValueMessage ToMessageWithNullValue(this Galrobex.Platform.SettingsModel.SettingTypeId settingTypeId) {
    // Each case sets only SettingTypeId and leaves every value property unassigned, so the type id
    // alone tells later code which value the message is meant to hold.
    switch (settingTypeId) {
    case SettingTypeId.IntValue:
      return new SettingValueMessage {
        SettingTypeId = SettingTypeId.IntValue
      };
    case SettingTypeId.FloatValue:
      return new SettingValueMessage {
        SettingTypeId = SettingTypeId.FloatValue
      };
    case SettingTypeId.BoolValue:
      return new SettingValueMessage {
        SettingTypeId = SettingTypeId.BoolValue
      };
    case SettingTypeId.GuidValue:
      return new SettingValueMessage {
        SettingTypeId = SettingTypeId.GuidValue
      };
    case SettingTypeId.DateTimeValue:
      return new SettingValueMessage {
        SettingTypeId = SettingTypeId.DateTimeValue
      };
    case SettingTypeId.LongValue:
      return new SettingValueMessage {
        SettingTypeId = SettingTypeId.LongValue
      };
    case SettingTypeId.StringValue:
      return new SettingValueMessage {
        SettingTypeId = SettingTypeId.StringValue
      };
    case SettingTypeId.BlobValue:
      return new SettingValueMessage {
        SettingTypeId = SettingTypeId.BlobValue
      };
    // An unknown type id throws rather than returning a message with no usable type.
    default:
      throw new NotImplementedException("Unimplemented SettingTypeId index: " + settingTypeId.ToString());
    }
  }
  #endregion
}

internal static class SettingValueMementoExtensions {
  #region SettingValueMemento to SettingValueVM
  /// <summary>
  /// Returns a new viewmodel instance of <see cref="ISettingValueVM"/> appropriate for use with values whose expected
  /// SettingTypeId is within this Memento.
  /// </summary>
  [SuppressMessage("Style", "IDE0066:Convert switch statement to expression", Justification = "<Pending>")]
  internal static ISettingValueVM ToViewModel(this SettingValueMemento memento, ISettingValidator validator) {
    // No new memento is created here: the view model writes straight into the caller's memento, so
    // edits show wherever that memento is held.
    switch (memento.SettingTypeId) {
    case SettingTypeId.IntValue:
      return new SettingValueIntVM(memento, validator);
    case SettingTypeId.FloatValue:
      return new SettingValueFloatVM(memento, validator);
    case SettingTypeId.BoolValue:
      return new SettingValueBoolVM(memento, validator);
    case SettingTypeId.GuidValue:
      return new SettingValueGuidVM(memento, validator);
    case SettingTypeId.DateTimeValue:
      return new SettingValueDateTimeVM(memento, validator);
    case SettingTypeId.LongValue:
      return new SettingValueLongVM(memento, validator);
    case SettingTypeId.StringValue:
      return new SettingValueStringVM(memento, validator);
    case SettingTypeId.BlobValue:
      return new SettingValueBlobVM(memento, validator);
    // Unlike the message overload, an unknown type id here throws ArgumentOutOfRangeException, so
    // callers that catch one exception type must handle both.
    default:
      throw new ArgumentOutOfRangeException("Unknown memento SettingTypeId:" + memento.SettingTypeId.ToString());
    }
  }
  #endregion
}
