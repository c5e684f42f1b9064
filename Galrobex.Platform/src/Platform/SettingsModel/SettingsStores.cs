/*
 * Two settings stores keyed by TKey, plus event-argument types for setting changes. The in-memory
 * store keeps values in a private dictionary that lasts only as long as the instance. The local
 * store forwards every call to the shared IsolatedStorageSettings<TKey>.ApplicationSettings, so
 * all its instances with the same TKey see the same data.
 */
using Calcium;
using Calcium.IO;
using Calcium.SettingsModel;
using System.IO.IsolatedStorage;

namespace Galrobex.Platform.SettingsModel;

public class InMemoryTransientSettingsStore<TKey> : ISettingsStore<TKey>
{
	private readonly Dictionary<TKey, object> dictionary = new Dictionary<TKey, object>();

	public bool TryGetValue(TKey key, Type settingType, out object value)
	{
		// The requested settingType is ignored, and the stored object comes back as it was set.
		return this.dictionary.TryGetValue(key, out value);
	}

	public bool Contains(TKey key)
	{
		return this.dictionary.ContainsKey(key);
	}

	public bool Remove(TKey key)
	{
		return this.dictionary.Remove(key);
	}

	public Task ClearAsync()
	{
		this.dictionary.Clear();
		return Task.CompletedTask;
	}

	public Task SaveAsync()
	{
		// There is nothing to persist, so saving completes at once.
		return Task.CompletedTask;
	}

	public object this[TKey key]
	{
		// Reading a missing key throws KeyNotFoundException; writing adds the key or replaces its
		// value.
		get => this.dictionary[key];
		set => this.dictionary[key] = value;
	}

	public SettingsStoreStatus Status => default;
}

public class SettingRemovedEventArgs<TKey> : EventArgs
{
	public SettingRemovedEventArgs(TKey settingName)
	{
		this.SettingName = settingName;
	}

	public TKey SettingName { get; }
}

public class SettingChangingEventArgs<TKey> : SettingChangeEventArgs<TKey>
{
	public SettingChangingEventArgs(TKey settingName, object settingValue) : base(settingName, settingValue)
	{
	}

	private bool cancel;

	public bool Cancel
	{
		get => this.cancel;
		set
		{
			// Cancel only latches: once a handler sets it to true, later false assignments are
			// ignored.
			if(!value) return;
			this.cancel = true;
		}
	}
}

public class SettingChangeEventArgs<TKey> : EventArgs
{
	public SettingChangeEventArgs(TKey settingName, object settingValue)
	{
		this.SettingName = settingName;
		this.SettingValue = settingValue;
	}

	public TKey SettingName { get; }
	public object SettingValue { get; }
}

public class LocalSettingsStore<TKey> : ISettingsStore<TKey>
{
	public bool TryGetValue(TKey key, Type settingType, out object value)
	{
		// As in the in-memory store, the setting type plays no part in the lookup.
		return IsolatedStorageSettings<TKey>.ApplicationSettings.TryGetValue<object>(key, out value);
	}

	public bool Contains(TKey key)
	{
		return IsolatedStorageSettings<TKey>.ApplicationSettings.Contains(key);
	}

	public bool Remove(TKey key)
	{
		return IsolatedStorageSettings<TKey>.ApplicationSettings.Remove(key);
	}

	public Task ClearAsync()
	{
		IsolatedStorageSettings<TKey>.ApplicationSettings.Clear();
		return Task.CompletedTask;	
	}

	public Task SaveAsync()
	{
		IsolatedStorageSettings<TKey>.ApplicationSettings.Save();
		return Task.CompletedTask;
	}

	public object this[TKey key]
	{
		get => IsolatedStorageSettings<TKey>.ApplicationSettings[key];
		set => IsolatedStorageSettings<TKey>.ApplicationSettings[key] = value;
	}

	public SettingsStoreStatus Status => default;
}
