/*
 * Stand-in for the Calcium framework, which no registry serves; written from the project's callers.
 * Settings kept in a settings store, or only in memory when set as transient, with a message for
 * every change, and the clipboard contract.
 */
using System.Collections.Concurrent;
using Calcium.SettingsModel;
using Calcium.UserOptionsModel.UserOptions;

namespace Calcium.Services
{
	public interface IClipboardService
	{
		void CopyToClipboard(object content, string description);

		Task<object?> GetClipboardContentsAsync();
	}

	public interface ISettingsService
	{
		T GetSetting<T>(string key, T defaultValue);

		void SetSetting<T>(string key, T value);

		void SetSetting<T>(string key, T value, StorageLocation storageLocation);

		bool RemoveSetting(string key);

		bool ContainsSetting(string key);
	}
}

namespace Calcium.SettingsModel
{
	public enum SettingsStoreStatus
	{
		Ready,
		Unavailable,
	}

	/// <summary>A key-value store for settings.</summary>
	public interface ISettingsStore
	{
		bool TryGetValue(string key, Type settingType, out object value);

		bool Contains(string key);

		bool Remove(string key);

		Task ClearAsync();

		Task SaveAsync();

		object this[string key] { get; set; }

		SettingsStoreStatus Status { get; }
	}

	/// <summary>Published through the messenger after a setting is set or removed.</summary>
	public class SettingChangeEventArgs : EventArgs
	{
		public SettingChangeEventArgs(string settingName, object? settingValue)
		{
			SettingName = settingName;
			SettingValue = settingValue;
		}

		public string SettingName { get; }

		public object? SettingValue { get; }
	}

	public class SettingsService : Calcium.Services.ISettingsService
	{
		readonly ISettingsStore settingsStore;
		readonly ConcurrentDictionary<string, object?> transientSettings = new();

		public SettingsService(ISettingsStore settingsStore)
		{
			this.settingsStore = settingsStore ?? throw new ArgumentNullException(nameof(settingsStore));
		}

		public T GetSetting<T>(string key, T defaultValue)
		{
			ArgumentNullException.ThrowIfNull(key);

			if (!transientSettings.TryGetValue(key, out var value)
				&& !settingsStore.TryGetValue(key, typeof(T), out value))
				return defaultValue;

			if (value is null)
				return defaultValue;

			if (value is T typed)
				return typed;

			var targetType = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
			if (targetType.IsEnum)
				return (T)Enum.ToObject(targetType, value);
			if (targetType == typeof(Guid))
				return (T)(object)(value is string text ? Guid.Parse(text) : (Guid)value);

			return (T)Convert.ChangeType(value, targetType, System.Globalization.CultureInfo.InvariantCulture);
		}

		public void SetSetting<T>(string key, T value)
		{
			ArgumentNullException.ThrowIfNull(key);

			object? stored = value is Enum ? Convert.ToInt32(value) : value;
			if (stored is null)
				settingsStore.Remove(key);
			else
				settingsStore[key] = stored;

			Announce(key, value);
		}

		/// <summary>A transient setting is kept in memory only, and hides a stored one until removed.</summary>
		public void SetSetting<T>(string key, T value, StorageLocation storageLocation)
		{
			if (storageLocation != StorageLocation.Transient)
			{
				transientSettings.TryRemove(key, out _);
				SetSetting(key, value);
				return;
			}

			ArgumentNullException.ThrowIfNull(key);
			transientSettings[key] = value;
			Announce(key, value);
		}

		public bool RemoveSetting(string key)
		{
			bool removed = transientSettings.TryRemove(key, out _) | settingsStore.Remove(key);
			if (removed)
				Announce(key, null);

			return removed;
		}

		public bool ContainsSetting(string key) => settingsStore.Contains(key);

		static void Announce(string key, object? value)
		{
			if (Dependency.IsRegistered<Calcium.Services.IMessenger>())
				Dependency.Resolve<Calcium.Services.IMessenger>().PublishOnThreadPool(new SettingChangeEventArgs(key, value));
		}
	}
}
