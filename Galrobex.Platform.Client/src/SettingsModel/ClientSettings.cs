/*
 * Holds the client's settings in one lazily created singleton. Its typed properties read and write
 * the resolved settings service directly, each under a string key constant, and return a fixed
 * default when the key is absent. The singleton builds nested groups (common, localization,
 * registration, workspace, theme) that share its settings service and messenger, then subscribes
 * to messages. A setting-change message raises a property change and runs the actions registered
 * for that name, and a Deactivated lifecycle message saves the per-host and per-workspace
 * dictionaries. InitAsync must be called to register the General options, whose language and theme
 * save callbacks route back into these properties.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Media;
using Calcium;
using Calcium.ComponentModel;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.Services;
using Calcium.SettingsModel;
using Calcium.UserOptionsModel;
using Calcium.UserOptionsModel.UserOptions;
using Galrobex.Platform.AnonymousUserModel;
using Galrobex.Platform.ComponentModel;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.Net;
using Galrobex.Shell;
using Galrobex.Shell.ApplicationModel;
using Galrobex.Shell.ComponentModel;
using Galrobex.Shell.Localizability;
using Galrobex.Shell.SettingsModel.Messages;
using Galrobex.Shell.Theming;
using Galrobex.Shell.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ShellResources = Galrobex.Shell.Localizability.LocalizedResources.ShellResources;
using SafeExecutor = Galrobex.Platform.ComponentModel.SafeExecutor;

namespace Galrobex.Platform.SettingsModel;

/// <summary>
/// Instances come only from Instance. Every nested group reads this object's settingsService field
/// in its own constructor, so the constructor must assign that field before building the groups.
/// </summary>
internal class ClientSettings : ObservableBase, ICompositeSettings,
    IMessageSubscriber<SettingChangeEventArgs>,
    IMessageSubscriber<ApplicationLifeCycleMessage>
{
    /// <summary>
    /// Maps a setting name to the actions run, in registration order, each time a
    /// SettingChangeEventArgs with that name arrives. Entries are added by RegisterForUpdate.
    /// </summary>
    private readonly Dictionary<string, List<Action>> changeActions = new();
    private readonly ISettingsService settingsService;
    private readonly SettingsUtilityForClient settingsUtility;
    /// <summary>
    /// The messenger and log are resolved on first use of the Messenger and Log properties rather
    /// than at construction. The constructor still resolves a messenger separately to subscribe.
    /// </summary>
    private readonly Lazy<IMessenger> messengerUseProperty = new(() => Dependency.Resolve<IMessenger>());
    private readonly Lazy<ILog> logUseProperty = new(() => Dependency.Resolve<ILog>());

    /// <summary>
    /// The order of steps matters. The settings service and utility come first, then the groups
    /// that copy the service, then the subscription, then UserOptions, which only stores its
    /// references until InitAsync runs.
    /// </summary>
    private ClientSettings()
        : base(isGuardedByDispatcher: true)
    {
        this.settingsService = Dependency.Resolve<ISettingsService>();
        this.settingsUtility = new SettingsUtilityForClient(this.settingsService);

        // Set Up Sub-Settings
        this.CommonSettings = new CommonSettingsInternal(this);
        this.LocalizationSettings = new LocalizationSettingsInternal(this);
        this.RegistrationSettings = new RegistrationSettingsInternal(this);
        this.Spaces = new SpacesSettingsInternal(this);
        this.ThemeSettings = new ThemeSettingsInternal(this);

        // Subscribe to Messages
        Dependency.Resolve<IMessenger>().Subscribe(this);

        // The UserOptionsInternal constructor only null-checks and stores its arguments. No option
        // is registered with the service until InitAsync.
        this.UserOptions = new UserOptionsInternal(this,
            Dependency.Resolve<IUserOptionsService>());
    }

    public UserOptionsInternal UserOptions { get; init; }

    /// <summary>
    /// Raises PropertyChanged on this object using the changed setting's key string as the property
    /// name, then runs any actions registered under that same key.
    /// </summary>
    Task IMessageSubscriber<SettingChangeEventArgs>.ReceiveMessageAsync(SettingChangeEventArgs message)
    {
        string settingName = message.SettingName;
        this.OnPropertyChanged(settingName);

        this.HandleSettingChanged(settingName);

        return Task.CompletedTask;
    }

    /// <summary>
    /// Delegates to UserOptions.InitAsync, which catches and logs configuration failures, so the
    /// returned task does not fault because option registration failed.
    /// </summary>
    public Task InitAsync()
    {
        return this.UserOptions.InitAsync();
    }

    /// <summary>
    /// Creates the list on the first registration for a name. Duplicates are not filtered, so
    /// registering the same action twice makes it run twice per change.
    /// </summary>
    private void RegisterForUpdate(string settingName, Action action)
    {
        List<Action>? actionsList;
        if (!this.changeActions.TryGetValue(settingName, out actionsList))
        {
            actionsList = new();
            this.changeActions.Add(settingName, actionsList);
        }

        actionsList.Add(action);
    }

    /// <summary>
    /// A name with no registered actions does nothing. Otherwise every action for that name is
    /// executed in the order it was added.
    /// </summary>
    private void HandleSettingChanged(string settingName)
    {
        List<Action>? actionsList;
        if (this.changeActions.TryGetValue(settingName, out actionsList))
        {
            foreach (Action action in actionsList)
            {
                SafeExecutor.ExecuteSafely(action);
            }
        }
    }

    /// <summary>
    /// Retrieves the value of the setting specified by <paramref name="key"/>
    /// and returns the default if the setting is missing.
    /// Use sparingly as it is potentially dangerous and the operation can be expensive.
    /// </summary>
    /// <typeparam name="T">the type of the setting value.</typeparam>
    /// <param name="key">the key of the setting.</param>
    /// <param name="defaultValue">the default value of the setting to be returned if the setting is missing.</param>
    /// <returns>The value of the setting if it exists; the default value if it doesn't exist.</returns>
    private T? GetSettingAndRemoveIfInvalidCastExceptionThrown<T>(string key, T defaultValue)
    {
        // Delegates to the utility that the constructor built over the same settings service
        // instance.
        return settingsUtility.GetSettingAndRemoveIfInvalidCastExceptionThrown<T>(key, defaultValue);
    }

    private IMessenger Messenger
    {
        get { return this.messengerUseProperty.Value; }
    }

    private ILog Log
    {
        get { return this.logUseProperty.Value; }
    }

    /// <summary>
    /// Runs every registered change action for every setting name, not just one, going through the
    /// lists in dictionary order.
    /// </summary>
    private Task ConfigureUserOptionsAsync(IUserOptionsService userOptionsService)
    {
        // Update language and theme settings
        foreach (List<Action> actionsList in this.changeActions.Values)
        {
            foreach (Action action in actionsList)
            {
                SafeExecutor.ExecuteSafely(action);
            }
        }

        return Task.CompletedTask;
    }

    private static readonly object instanceCreateLock = new();
    private static ClientSettings? instance;
    /// <summary>
    /// Double-checked creation. The outer check skips the lock once the instance exists, and the
    /// inner check makes sure two threads racing on first access create only one instance.
    /// </summary>
    public static ClientSettings Instance
    {
        get
        {
            if (instance == null)
            {
                lock (instanceCreateLock)
                {
                    if (instance == null)
                    {
                        instance = new();
                    }
                }
            }

            return instance;
        }
    }

    // BEGIN Sub-Settings

    public CommonSettingsInternal CommonSettings { get; }

    public LocalizationSettingsInternal LocalizationSettings { get; }

    public RegistrationSettingsInternal RegistrationSettings { get; }

    public SpacesSettingsInternal Spaces { get; }

    public ThemeSettingsInternal ThemeSettings { get; }

    public async Task SaveSettingsAsync()
    {
        // Host-specific data is written back first. The workspace group then writes its cached
        // dictionary; both writes happen synchronously under their own locks.
        SaveHostSpecificDictionary();

        // We are done saving host specific settings, move onto additional settings.
        await this.Spaces.SaveSettingsAsync();
    }

    // END Sub-Settings

    public async Task ReceiveMessageAsync(ApplicationLifeCycleMessage message)
    {
        // Only the Deactivated state triggers a save, and every other lifecycle state is ignored.
        // In-memory workspace entries and host entries reach the settings service at this point.
        if (message.State == ApplicationLifeCycleState.Deactivated)
        {
            await this.SaveSettingsAsync();
        }
    }

    #region HostSpecificSettings

    internal const string HostSpecificDictionaryKey = "HostSpecificDictionary";
    private readonly object hostSpecificDictionaryLock = new();

    /// <summary>
    /// Null until SetAuthoritySpecificSettings first runs. It is then assigned the entry that was
    /// found or created for the given host.
    /// </summary>
    public HostSpecificDto HostSpecificSettings { get; private set; }

    /// <summary>
    /// hostUrl must be non-blank and parse as an absolute URI, otherwise an ArgumentException is
    /// thrown. For example, a bare host such as "server.example" with no scheme is not absolute and
    /// throws. The entry is keyed by whatever UriCanonicalAuthorityParser.GetCanonicalAuthority
    /// returns for the parsed URI.
    /// </summary>
    internal void SetAuthoritySpecificSettings(string hostUrl)
    {
        AssertArg.IsNotNullOrWhiteSpace(hostUrl, nameof(hostUrl));

        string hostId;
        {
            if (Uri.TryCreate(hostUrl, UriKind.Absolute, out Uri? authorityUri))
            {
                hostId = UriCanonicalAuthorityParser.GetCanonicalAuthority(authorityUri);
            }
            else
            {
                throw new ArgumentException(message: "Unable to create Uri from hostUrl: " + hostUrl, paramName: nameof(hostUrl));
            }
        }

        // The lookup and the add happen under one lock, so two concurrent calls for a new host
        // cannot both reach Add, which throws on a duplicate key. The save that follows re-enters
        // this lock, which Monitor locks allow.
        lock (this.hostSpecificDictionaryLock)
        {
            if (!this.HostSpecificDictionary.TryGetValue(hostId, out HostSpecificDto? hostSpecificDto))
            {
                hostSpecificDto = new();
                this.HostSpecificDictionary.Add(hostId, hostSpecificDto);
            }

            this.HostSpecificSettings = hostSpecificDto;
            this.SaveHostSpecificDictionary();
        }
    }

    /// <summary>
    /// Every get goes to the settings service; nothing is cached here. When the key is missing, the
    /// shared static default is returned, and that default compares keys with OrdinalIgnoreCase.
    /// </summary>
    private Dictionary<string, HostSpecificDto> HostSpecificDictionary
    {
        get => this.settingsService.GetSetting(HostSpecificDictionaryKey, hostSpecificDictionaryDefaultValue);
        set => this.settingsService.SetSetting(HostSpecificDictionaryKey, value);
    }

    private static readonly Dictionary<string, HostSpecificDto> hostSpecificDictionaryDefaultValue
        = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Writes back what the getter returns, so the settings service gets a SetSetting call for the
    /// key with the current dictionary contents.
    /// </summary>
    private void SaveHostSpecificDictionary()
    {
        lock (this.hostSpecificDictionaryLock)
        {
            this.HostSpecificDictionary = this.HostSpecificDictionary; // Setting it should invoke settings service set/save
        }
    }

    /// <summary>
    /// One entry per host. Both token strings start null when an entry is created for a host not
    /// seen before.
    /// </summary>
    public class HostSpecificDto
    {
        public string? AuthenticationEncryptedAccessToken { get; set; }

        public string? AuthenticationEncryptedRefreshToken { get; set; }
    }
    #endregion HostSpecificSettings

    /// <summary>
    /// Nothing is cached in this group. Each getter asks the settings service and falls back to the
    /// listed default when the key is absent, and each setter writes through at once.
    /// </summary>
    public class CommonSettingsInternal
    {
        #region Settings
        private readonly ClientSettings clientSettings;
        private readonly ISettingsService settingsService;

        internal const string AppUpdatePathOrUrlKey = "AppUpdatePathOrUrl";
        private static readonly string appUpdatePathOrUrlDefaultValue
            = "https://updates.example/console";

        internal const string ErrorDialogEnabledKey = "ErrorDialogEnabled";
        private static readonly bool errorDialogEnabledDefaultValue
            = true;

        internal const string UserIsAuthenticatedKey = "UserIsAuthenticated";
        private const bool userIsAuthenticatedDefaultValue
            = false;

        public const string ServerAutoConnectKey = "ServerAutoConnect";
        /// <summary>
        /// Also serves as the default for the auto-connect option registered in
        /// ConfigureUserOptionsAsync, so the option editor and this property agree when nothing is
        /// stored.
        /// </summary>
        internal static bool ServerAutoConnectDefaultValue
        {
            get
            {
                return true;
            }
        }

        public const string UILanguageIdKey = "UILanguageId";
        private static readonly int? uILanguageIdDefaultValue
            = null;

        public const string TimeZoneIdKey = "TimeZoneId";
        private static readonly byte? timeZoneIdDefaultValue
            = null;

        public const string UserPublicIdKey = "UserPublicId";
        private static readonly Guid? userPublicIdDefaultValue
            = null;

        public const string ServerUrlKey = "ServerUrl";
        /// <summary>
        /// Null, so ServerUrl is null until a value is stored. The Url option uses this same value
        /// as its default.
        /// </summary>
        internal string? ServerUrlDefaultValue
        {
            get
            {
                return null;
            }
        }

        public const string InstallationIdKey = "InstallationId";
        private static readonly Guid installationIdDefaultValue = Guid.Empty;

        public const string InstalledOnUnixTimeMSKey = "InstalledOnUnixTimeMS";
        /// <summary>
        /// A stored value of zero makes InstalledOnUtcTime return null.
        /// </summary>
        private static readonly long installedOnUnixTimeMSDefaultValue = 0L;
        #endregion Settings


        public CommonSettingsInternal(ClientSettings clientSettings)
        {
            this.clientSettings = clientSettings;

            this.settingsService = clientSettings.settingsService;
        }

        public string AppUpdatePathOrUrl
        {
            get { return this.settingsService.GetSetting(AppUpdatePathOrUrlKey, appUpdatePathOrUrlDefaultValue); }
            private set { this.settingsService.SetSetting(AppUpdatePathOrUrlKey, value); }
        }

        public bool ErrorDialogEnabled
        {
            get { return this.settingsService.GetSetting(ErrorDialogEnabledKey, errorDialogEnabledDefaultValue); }
            private set { this.settingsService.SetSetting(ErrorDialogEnabledKey, value); }
        }

        public bool UserIsAuthenticated
        {
            get { return this.settingsService.GetSetting(UserIsAuthenticatedKey, userIsAuthenticatedDefaultValue); }
            // Written with StorageLocation.Transient, unlike the other settings in this group,
            // which use the service's default storage location.
            internal set { this.settingsService.SetSetting(UserIsAuthenticatedKey, value, StorageLocation.Transient); }
        }

        public bool ServerAutoConnect
        {
            get { return this.settingsService.GetSetting(ServerAutoConnectKey, ServerAutoConnectDefaultValue); }
            private set { this.settingsService.SetSetting(ServerAutoConnectKey, value); }
        }

        public int? UILanguageId
        {
            get { return this.settingsService.GetSetting<int?>(UILanguageIdKey, uILanguageIdDefaultValue); }
            set { this.settingsService.SetSetting<int?>(UILanguageIdKey, value); }
        }

        public byte? TimeZoneId
        {
            get { return this.settingsService.GetSetting<byte?>(TimeZoneIdKey, timeZoneIdDefaultValue); }
            private set { this.settingsService.SetSetting<byte?>(TimeZoneIdKey, value); }
        }

        public Guid? UserPublicId
        {
            get { return this.settingsService.GetSetting<Guid?>(UserPublicIdKey, userPublicIdDefaultValue); }
            set { this.settingsService.SetSetting<Guid?>(UserPublicIdKey, value); }
        }

        public string? ServerUrl
        {
            get => this.settingsService.GetSetting(ServerUrlKey, this.ServerUrlDefaultValue);
            set => this.settingsService.SetSetting(ServerUrlKey, value);
        }

        public Guid InstallationId
        {
            get => this.settingsService.GetSetting(InstallationIdKey, installationIdDefaultValue);
            internal set => this.settingsService.SetSetting(InstallationIdKey, value);
        }

        internal long InstalledOnUnixTimeMS
        {
            get => this.settingsService.GetSetting(InstalledOnUnixTimeMSKey, installedOnUnixTimeMSDefaultValue);
            set => this.settingsService.SetSetting(InstalledOnUnixTimeMSKey, value);
        }

        /// <summary>
        /// Stores milliseconds since the Unix epoch. For example, a stored 1000 reads back as one
        /// second after the epoch in UTC, while 0 or any negative value reads as null.
        /// </summary>
        public DateTime? InstalledOnUtcTime
        {
            get
            {
                long unixSecond = InstalledOnUnixTimeMS;

                if (unixSecond < 1)
                    return null;

                return DateTimeOffset.FromUnixTimeMilliseconds(unixSecond).UtcDateTime;
            }
            set
            {
                // new DateTimeOffset(DateTime) applies the local offset to Local or Unspecified
                // values and keeps Utc values as they are. Assigning null stores 0, which the
                // getter turns back into null.
                if (value != null)
                    InstalledOnUnixTimeMS = new DateTimeOffset((DateTime)value).ToUnixTimeMilliseconds();
                else
                    InstalledOnUnixTimeMS = 0;
            }
        }
    }

    /// <summary>
    /// Holds the chosen UI language and text direction. Changing the language publishes culture
    /// messages and resets the direction override.
    /// </summary>
    public class LocalizationSettingsInternal
    {
        public const string PreferredLanguageKey = "PreferredLanguage";
        private static readonly string preferredLanguageDefaultValue = string.Empty;

        public const string PreferredFlowDirectionKey = "PreferredFlowDirection";
        private static readonly FlowDirection? preferredFlowDirectionDefaultValue = null;

        private readonly ClientSettings clientSettings;
        private readonly ISettingsService settingsService;

        public LocalizationSettingsInternal(ClientSettings clientSettings)
        {
            this.clientSettings = clientSettings;
            this.settingsService = clientSettings.settingsService;
        }

        public string PreferredLanguage
        {
            get
            {
                return this.settingsService.GetSetting(PreferredLanguageKey, preferredLanguageDefaultValue);
            }
            set
            {
                // Blank, whitespace or null input collapses to the empty-string default, meaning
                // no preference. For example, going from stored "fr-FR" to "  " gives an effective
                // value of "", so both culture messages are published and "" is stored.
                string oldValue = this.settingsService.GetSetting(PreferredLanguageKey, preferredLanguageDefaultValue);

                string effectiveValue;
                string? settingValue = null;
                if (!String.IsNullOrWhiteSpace(value))
                {
                    effectiveValue = value;
                    settingValue = value;
                }
                else
                {
                    effectiveValue = preferredLanguageDefaultValue;
                }

                if (oldValue != effectiveValue)
                {
                    // Published before the new value is stored, and only when the effective value
                    // actually differs.
                    this.clientSettings.Messenger.PublishAsync(new UICultureChangingMessage(oldValue, effectiveValue));
                }

                // A whitespace-only value is never stored; the empty string is written instead.
                this.settingsService.SetSetting(PreferredLanguageKey, settingValue ?? String.Empty);

                if (oldValue != effectiveValue)
                {
                    // Change the UI to represent the settings changes
                    if (UICultureUtility.TrySetUICulture(value))
                    {
                        // Clearing the override lets FlowDirection follow the newly set culture.
                        // For example, switching to "ar-SA" then yields RightToLeft.
                        this.PreferredFlowDirection = null; // Reset Preferred FlowDirection
                    }

                    this.clientSettings.Messenger.PublishAsync(new UICultureChangeMessage(oldValue, effectiveValue));
                }
            }
        }

        /// <summary>
        /// Null means no override, so FlowDirection derives the direction from the current UI
        /// culture.
        /// </summary>
        public FlowDirection? PreferredFlowDirection
        {
            get
            {
                return this.settingsService.GetSetting(PreferredFlowDirectionKey, preferredFlowDirectionDefaultValue);
            }
            set
            {
                this.settingsService.SetSetting(PreferredFlowDirectionKey, value);
            }
        }

        public FlowDirection FlowDirection
        {
            get
            {
                if (PreferredFlowDirection.HasValue)
                {
                    return PreferredFlowDirection.Value;
                }
                else
                {
                    // Checks the name's prefix only. "he-IL" gives RightToLeft, while "en-US" or
                    // the invariant culture's empty name gives LeftToRight.
                    string uiCultureName = System.Globalization.CultureInfo.CurrentUICulture.Name;
                    if (uiCultureName.StartsWith("ar") || uiCultureName.StartsWith("he") || uiCultureName.StartsWith("fa"))
                    {
                        return FlowDirection.RightToLeft;
                    }
                    else
                    {
                        return FlowDirection.LeftToRight;
                    }
                }
            }
        }
    }

    public class RegistrationSettingsInternal
    {
        public const string RegistrationInfoKey = "RegistrationInfo";
        /// <summary>
        /// Never assigned, so it stays null. The getter's null-forgiving operator hands that null
        /// to callers when nothing is stored.
        /// </summary>
        static readonly NewUserInfo? registrationInfoDefaultValue;

        private readonly ClientSettings clientSettings;
        private readonly ISettingsService settingsService;

        public RegistrationSettingsInternal(ClientSettings clientSettings)
        {
            this.clientSettings = clientSettings;
            this.settingsService = clientSettings.settingsService;
        }

        public NewUserInfo RegistrationInfo
        {
            get { return this.settingsService.GetSetting(RegistrationInfoKey, registrationInfoDefaultValue)!; }
            set { this.settingsService.SetSetting(RegistrationInfoKey, value); }
        }
    }

    /// <summary>
    /// Loads the workspace dictionary once and keeps it in a field. Entries created or changed
    /// afterwards live only in memory until SaveSettingsAsync writes the whole dictionary, which
    /// ClientSettings does on deactivation.
    /// </summary>
    public class SpacesSettingsInternal : ICompositeSettings
    {
        private const string spacesSettingsDictionaryKey = "SpacesSettingsDictionary";
        private Dictionary<Guid, SpaceSettings>? spaceSettingsDictionary;
        private readonly object spaceSettingsLock = new();

        private readonly ClientSettings clientSettings;
        private readonly ISettingsService settingsService;

        public SpacesSettingsInternal(ClientSettings clientSettings)
        {
            this.clientSettings = clientSettings;
            this.settingsService = clientSettings.settingsService;
        }

        private Dictionary<Guid, SpaceSettings> SpacesSettingsDictionary
        {
            // On first access this loads from the settings service and, if nothing is stored,
            // substitutes a new empty dictionary. That empty dictionary is not written back until
            // a save.
            get
            {
                lock (this.spaceSettingsLock)
                {
                    if (this.spaceSettingsDictionary == null)
                    {
                        this.spaceSettingsDictionary = this.settingsService.GetSetting<Dictionary<Guid, SpaceSettings>?>(spacesSettingsDictionaryKey, null);
                    }

                    if (this.spaceSettingsDictionary == null)
                    {
                        this.spaceSettingsDictionary = new Dictionary<Guid, SpaceSettings>();
                    }

                    return this.spaceSettingsDictionary;
                }
            }
            set
            {
                this.settingsService.SetSetting(spacesSettingsDictionaryKey, value);
            }
        }

        #region Methods

        /// <summary>
        /// An empty id is rejected through AssertArg. The getter takes the same lock again inside
        /// this lock, which is allowed because Monitor locks are reentrant.
        /// </summary>
        public SpaceSettings GetOrCreateForSpace(Guid spacePublicId)
        {
            AssertArg.IsNotEmpty(spacePublicId, nameof(spacePublicId));

            lock (this.spaceSettingsLock)
            {
                if (!this.SpacesSettingsDictionary.TryGetValue(spacePublicId, out SpaceSettings? spaceSettings))
                {
                    // A new entry is added only to the cached dictionary and is persisted on the
                    // next save.
                    spaceSettings = new SpaceSettings() { SpacePublicId = spacePublicId };
                    this.SpacesSettingsDictionary[spacePublicId] = spaceSettings;
                }

                return spaceSettings;
            }
        }

        #endregion Methods

        public Task SaveSettingsAsync()
        {
            lock (this.spaceSettingsLock)
            {
                // If the dictionary was never loaded, nothing is written, so the stored value is
                // left untouched.
                if (this.spaceSettingsDictionary != null)
                {
                    this.settingsService.SetSetting(spacesSettingsDictionaryKey, this.spaceSettingsDictionary);
                }
            }

            return Task.CompletedTask;
        }
    }

    public class ThemeSettingsInternal
    {
        public const string ThemeTypeKey = "ThemeType";
        /// <summary>
        /// Caches the default once it has been computed from a running application. It is shared by
        /// all instances.
        /// </summary>
        private static ThemeType? themeTypeDefaultValue;

        private readonly ClientSettings clientSettings;
        private readonly ISettingsService settingsService;

        public ThemeSettingsInternal(ClientSettings clientSettings)
        {
            this.clientSettings = clientSettings;
            this.settingsService = clientSettings.settingsService;
        }

        /// <summary>
        /// Without Application.Current this returns Light but leaves the cache empty, so a later
        /// call made once the app exists can still read ActualThemeVariant. After caching, a later
        /// change of the variant no longer affects the default.
        /// </summary>
        internal static ThemeType GetDefaultTheme()
        {
            if (themeTypeDefaultValue.HasValue)
            {
                return themeTypeDefaultValue.Value;
            }

            Application? application = Application.Current;
            if (application == null)
            {
                return ThemeType.Light;
            }

            // A Dark variant maps to Dark; any other variant maps to Light.
            themeTypeDefaultValue = application.ActualThemeVariant == Avalonia.Styling.ThemeVariant.Dark ? ThemeType.Dark : ThemeType.Light;

            return themeTypeDefaultValue.Value;
        }

        public ThemeType ThemeType
        {
            get
            {
                return this.settingsService.GetSetting(ThemeTypeKey, GetDefaultTheme());
            }
            set
            {
                this.settingsService.SetSetting(ThemeTypeKey, value);
            }
        }

        /// <summary>
        /// Used as the theme option's save callback. The theme is applied before the value is
        /// stored, so if SetTheme throws, the stored value is unchanged and a Failure carrying the
        /// exception message is returned. Choosing the current theme again succeeds without doing
        /// anything.
        /// </summary>
        internal Task<SaveOptionResult> HandleThemeTypeChangedAsync(ThemeType themeType)
        {
            try
            {
                if (this.clientSettings.ThemeSettings.ThemeType != themeType)
                {
                    new ThemeChanger().SetTheme(themeType);
                    this.clientSettings.ThemeSettings.ThemeType = themeType;
                }
            }
            catch (Exception ex)
            {
                return Task.FromResult(new SaveOptionResult(SaveOptionResultValue.Failure, ex.Message));
            }

            return Task.FromResult(new SaveOptionResult(SaveOptionResultValue.Success));
        }
    }

    /// <summary>
    /// Registers the General options with the user options service. Its language and theme options
    /// save through the settings groups, so their side effects run.
    /// </summary>
    public class UserOptionsInternal
    {
        private readonly Lazy<ILog> log
            = new(() => Dependency.Resolve<ILog>());

        private readonly Lazy<ISafeExecutor> safeExecutor
            = new(() => Dependency.Resolve<ISafeExecutor>());

        /// <summary>
        /// Each constant's value equals its own name through nameof; for example, General is
        /// "General".
        /// </summary>
        internal class OptionCategoryIds
        {
            internal const string Device = nameof(Device);
            internal const string Privacy = nameof(Privacy);
            internal const string General = nameof(General);
            internal const string Network = nameof(Network);
            internal const string Appearance = nameof(Appearance);
            internal const string Advanced = nameof(Advanced);
        }

        private readonly Dictionary<string, List<ICommand>> settingCommands = new();
        /// <summary>
        /// Kept separately from the outer class's changeActions. The loop at the end of
        /// ConfigureUserOptionsAsync runs only the entries in this dictionary.
        /// </summary>
        private readonly Dictionary<string, List<Action>> changeActions = new();

        private readonly ClientSettings clientSettings;
        private readonly IUserOptionsService userOptionsService;

        public UserOptionsInternal(ClientSettings appSettings, IUserOptionsService userOptionsService)
        {
            this.clientSettings = appSettings ?? throw new ArgumentNullException(nameof(appSettings));
            this.userOptionsService = userOptionsService ?? throw new ArgumentNullException(nameof(userOptionsService));
        }

        #region Methods

        internal async Task InitAsync()
        {
            // Configures for LocalUserRoles.User. ConfigureAwait(false) means the work after the
            // await may continue off the calling thread.
            await this.ConfigureUserOptionsSafelyAsync(this.userOptionsService, LocalUserRoles.User).ConfigureAwait(false);
        }

        /// <summary>
        /// Swallows every configuration exception. When the deployment config enables it and a
        /// debugger is attached, it first breaks into the debugger, then logs; a failure while
        /// logging is swallowed as well.
        /// </summary>
        private async Task ConfigureUserOptionsSafelyAsync(IUserOptionsService userOptionsService, LocalUserRoles localUserRoles)
        {
            try
            {
                await this.ConfigureUserOptionsAsync(userOptionsService, localUserRoles).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                if (Galrobex.Platform.DeploymentConfig.Instance.DebugBreakEnabled && System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                }

                try
                {
                    this.log.Value.Error("Unable to configure user options.", ex);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Each option's settingsKey matches a key constant used by the settings groups, so the
        /// option editor and the properties read and write the same stored entry. Only the language
        /// and theme options set a SaveSettingFunc.
        /// </summary>
        private Task ConfigureUserOptionsAsync(IUserOptionsService userOptionsService, LocalUserRoles localUserRoles)
        {
            OptionCategory optionCategory
                = new OptionCategory(OptionCategoryIds.General, () => "General");

            List<IUserOption> options = new();

            // The empty string is placed first as the no-preference choice, which
            // PreferredLanguage stores as its default. For example, supported ["en-US", "fr-FR"]
            // becomes ["", "en-US", "fr-FR"].
            options.Add(new ListOptionForLanguage(
                titleFunc: () => ShellResources.Options_Language_Title,
                settingKey: LocalizationSettingsInternal.PreferredLanguageKey,
                defaultValueFunc: () => String.Empty,
                Dependency.Resolve<ISupportedCultures>().GetCultureNames().ToList().Prepend(String.Empty).ToList())
            {
                SaveSettingFunc = (setting) =>
                {
                    this.clientSettings.LocalizationSettings.PreferredLanguage = setting;
                    return Task.FromResult(new SaveOptionResult(SaveOptionResultValue.Success));
                }
            });

            options.Add(new StringUserOption(
                displayNameFunc: () => ClientResources.Options_Galrobex_Server_Url_Title,
                settingsKey: CommonSettingsInternal.ServerUrlKey,
                settingDefaultValueFunc: () => this.clientSettings.CommonSettings.ServerUrlDefaultValue,
                displayCaption: "Url"));

            options.Add(new BooleanUserOption(
                displayNameFunc: () => ClientResources.Options_ServerAutoConnect,
                settingsKey: CommonSettingsInternal.ServerAutoConnectKey,
                settingDefaultValueFunc: () => CommonSettingsInternal.ServerAutoConnectDefaultValue));

            // Offers every ThemeType value, with GetDefaultTheme as the default. Saving goes
            // through HandleThemeTypeChangedAsync so the theme is applied before it is stored.
            options.Add(new ListOption<ThemeType>(
                displayNameFunc: () => ShellResources.Options_ThemeType,
                settingsKey: ThemeSettingsInternal.ThemeTypeKey,
                settingDefaultValueFunc: () => ThemeSettingsInternal.GetDefaultTheme(),
                Enum.GetValues<ThemeType>())
            { SaveSettingFunc = this.clientSettings.ThemeSettings.HandleThemeTypeChangedAsync });

            if (options.Any())
            {
                userOptionsService.Register(options, optionCategory);
            }

            // Update language and theme settings
            if (this.changeActions.Any())
            {
                // Runs each registered action through the resolved ISafeExecutor after the options
                // are registered. With an empty dictionary nothing runs.
                foreach (List<Action> actionsList in this.changeActions.Values)
                {
                    foreach (Action action in actionsList)
                    {
                        this.safeExecutor.Value.ExecuteSafely(action);
                    }
                }
            }

            return Task.CompletedTask;
        }
        #endregion Methods
    }
}
