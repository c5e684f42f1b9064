/*
 * Holds one setting value in typed nullable slots, with SettingTypeId choosing among them; the
 * slot names match that enum's members one for one.
 */
namespace Galrobex.Platform.SettingsModel;

public interface IDiscriminatingSettingValue
{
    SettingTypeId SettingTypeId { get; set; }
    int? IntValue { get; set; }
    double? FloatValue { get; set; }
    bool? BoolValue { get; set; }
    Guid? GuidValue { get; set; }
    DateTime? DateTimeValue { get; set; }
    long? LongValue { get; set; }
    string? StringValue { get; set; }
    byte[]? BlobValue { get; set; }
}
