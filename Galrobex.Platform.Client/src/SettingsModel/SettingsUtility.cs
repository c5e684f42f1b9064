/*
 * Reads one stored setting with a default value. If the read throws InvalidCastException, it logs
 * a warning, deletes the stored entry and returns the default, so a value saved under an older
 * type stops failing on every read. The same logic appears twice: once over the platform setting
 * service keyed by Guid, and once over the Calcium settings service keyed by string. The logger is
 * resolved from the dependency container on the first warning only. Any other exception from
 * GetSetting passes through and leaves the entry in place.
 */
#nullable enable

using Calcium;
using Calcium.Logging;
using ProtoBuf.Grpc;
using System;

namespace Galrobex.Platform.SettingsModel
{
    internal class SettingsUtility
    {
        private ILog? log_UseProperty;
        /// <summary>
        /// Resolved on first use and cached in the backing field; code should read Log, not the
        /// field.
        /// </summary>
        private ILog Log => log_UseProperty ??= Dependency.Resolve<ILog>();
        private readonly Services.ISettingServiceForPlatform settingsService;

        internal SettingsUtility(Services.ISettingServiceForPlatform settingsService)
        {
            this.settingsService = AssertArg.IsNotNull(settingsService, nameof(settingsService));
        }

        internal T GetSettingAndRemoveIfInvalidCastExceptionThrown<T>(Guid key, T defaultValue)
        {
            AssertArg.IsNotDefault(key, nameof(key));

            try
            {
                return settingsService.GetSetting(key, defaultValue);
            }
            catch (InvalidCastException ex)
            {
                // This is here to being the data migration process all over. Because we had the
                // original thought that Nullable types should not be nullable anymore in order to avoid the need to have 
                // another setting to determine if the original setting was null (not set) or some other value.

                // If the setting value was already set, I was getting InvalidCastExceptions for null value types. So this
                // method was a way to get the thing working.

                Log.Warn($"Unable to retrieve setting '{key}'. Resetting its value.", ex);
            }

            // Reached only through the catch, since a successful read returns from inside the try.
            // Removing the entry keeps the stale value from being read again.
            settingsService.RemoveSetting(key);
            return defaultValue;
        }
    }

    internal class SettingsUtilityForClient
    {
        private ILog? log_UseProperty;
        /// <summary>
        /// Resolved and cached the same way as in SettingsUtility, so building this class needs no
        /// logger to be registered.
        /// </summary>
        private ILog Log => log_UseProperty ??= Dependency.Resolve<ILog>();
        private readonly Calcium.Services.ISettingsService settingsService;

        internal SettingsUtilityForClient(Calcium.Services.ISettingsService settingsService)
        {
            this.settingsService = AssertArg.IsNotNull(settingsService, nameof(settingsService));
        }

        internal T GetSettingAndRemoveIfInvalidCastExceptionThrown<T>(string key, T defaultValue)
        {
            AssertArg.IsNotDefault(key, nameof(key));

            try
            {
                return settingsService.GetSetting(key, defaultValue);
            }
            catch (InvalidCastException ex)
            {
                // This is here to being the data migration process all over. Because we had the
                // original thought that Nullable types should not be nullable anymore in order to avoid the need to have 
                // another setting to determine if the original setting was null (not set) or some other value.

                // If the setting value was already set, I was getting InvalidCastExceptions for null value types. So this
                // method was a way to get the thing working.

                Log.Warn($"Unable to retrieve setting '{key}'. Resetting its value.", ex);
            }

            // As above, removal happens only after a failed cast, and the caller receives its own
            // default unchanged.
            settingsService.RemoveSetting(key);
            return defaultValue;
        }
    }
}
