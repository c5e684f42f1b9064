/*
 * Extension methods that cast type-id enums to byte database ids and convert between SecretTypeId
 * and SettingTypeId.
 */
using Galrobex.Platform.SettingsModel;

namespace Galrobex.Platform.EntityModel.Entities;

public static class SecretTypeIdExtensions
{
    public static byte ToDatabaseId(this SecretTypeId secretTypeId) => (byte)secretTypeId;
    /// <summary>
    /// Both conversions are plain casts by numeric value, so they rely on the two enums sharing
    /// values, and an undefined value passes through unchecked.
    /// </summary>
    public static SettingTypeId ToSettingTypeId(this SecretTypeId secretTypeId) => (SettingTypeId)secretTypeId;
    public static SecretTypeId ToSecretTypeId(this SettingTypeId secretTypeId) => (SecretTypeId)secretTypeId;
}

public static class ModelTypeIdExtensions
{
    public static byte ToDatabaseId(this ModelTypeId modelTypeId) => (byte)modelTypeId;
}

public static class ScheduleProcessingStatusIdExtensions
{
    public static byte ToDatabaseId(this ScheduleProcessingStatusId scheduleProcessingStatusId) => (byte)scheduleProcessingStatusId;
}
