/*
 * Stores settings as one StorageSetting row per key and keeps an in-memory cache of rows keyed by
 * Id. Initialize preloads every row. Reads check the cache first, then fall back to a lookup by
 * primary key and cache any hit. Writes update or insert the row, commit, then refresh the cache,
 * so SaveAsync has nothing left to do. The value conversion lives in StorageSetting, which reaches
 * the lazily resolved BinarySerializer here for types it has no column for.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Calcium;
using Calcium.IO;
using Calcium.SettingsModel;
using Galrobex.Shell.Data;
using SQLite;

namespace Lanrabex.SettingsModel
{
	public class SqliteSettingsStore : ISettingsStore
	{
		private readonly Func<SQLiteConnection> connectionFunc;
		private readonly Dictionary<string, StorageSetting> cache = [];

		public SqliteSettingsStore(Func<SQLiteConnection> connectionFunc = null)
		{
			// Without an injected factory, every call draws a connection from the shared pool.
			this.connectionFunc = connectionFunc ?? (() => SqlLiteConnectionPool.Instance.GetConnection());
		}

		public void Initialize()
		{
			// Preloading means later reads for existing keys never touch the database. Absent keys
			// are not cached, so they query it each time.
			foreach (var setting in GetConnection().Table<StorageSetting>())
			{
				cache[setting.Id] = setting;
			}
		}

		public SQLiteConnection GetConnection()
		{
			return connectionFunc();
		}

		public bool TryGetValue(string key, Type settingType, out object value)
		{
			AssertArg.IsNotNull(key, nameof(key));

			if (cache.TryGetValue(key, out StorageSetting setting))
			{
				value = setting.GetValue();
				return true;
			}

			var connection = GetConnection();

			try
			{
				setting = connection.Find<StorageSetting>(key);
			}
			catch (Exception ex)
			{
				// Rewraps the failure so the message names the key while keeping the original as
				// the inner exception.
				throw new Exception($"Unable to retrieve storage setting '{key}': {ex.GetType()} {ex.Message} ", ex);
			}

			if (setting != null)
			{
				cache[key] = setting;
			}

			if (setting == null)
			{
				value = null;
				return false;
			}

			value = setting.GetValue();
			return true;
		}

		public bool Contains(string key)
		{
			if (cache.ContainsKey(key))
			{
				return true;
			}

			var setting = GetConnection().Find<StorageSetting>(key);

			if (setting != null)
			{
				cache[key] = setting;
			}

			return setting != null;
		}

		public bool Remove(string key)
		{
			// The cache entry goes first, so a key is gone from reads even if it had no row. The
			// result is true only when a row was actually deleted.
			cache.Remove(key);
			var connection = GetConnection();
			var rowsDeleted = connection.Delete<StorageSetting>(key);
			connection.Commit();
			return rowsDeleted > 0;
		}

		public Task ClearAsync()
		{
			cache.Clear();
			var connection = GetConnection();
			connection.DeleteAll<StorageSetting>();
			connection.Commit();
			return Task.CompletedTask;
		}

		public Task SaveAsync()
		{
			return Task.CompletedTask;
		}

		public object this[string key]
		{
			get
			{
				// A missing key reads as null. Assigning null deletes the key, so a null read and
				// an absent key look the same.
				TryGetValue(key, null, out var value);
				return value;
			}

			set
			{
				AssertArg.IsNotNull(key, nameof(key));

				SetValue(key, value);
			}
		}

		private void SetValue(string key, object value)
		{
			if (value == null)
			{
				Remove(key);
				return;
			}

			var connection = GetConnection();

			// The cache and then the database decide between Update and Insert. A key cached from
			// either source updates its existing row.
			if (!cache.TryGetValue(key, out var setting))
			{
				setting = connection.Find<StorageSetting>(key);
			}

			var found = setting != null;

			if (!found)
			{
				setting = new StorageSetting { Id = key };
			}

			setting.SetProperty(value);

			if (found)
			{
				connection.Update(setting);
			}

			else
			{
				connection.Insert(setting);
			}

			connection.Commit();
			// The cache is refreshed only after the commit, so a failed write leaves the old
			// cached value.
			cache[key] = setting;
		}

		public SettingsStoreStatus Status
		{
			get { return default(SettingsStoreStatus); }
		}

		static IBinarySerializer binarySerializer;

		internal static IBinarySerializer BinarySerializer
		{
			// Resolved on first use and reused. StorageSetting depends on it to read and write
			// serialized objects.
			get { return binarySerializer ?? (binarySerializer = Dependency.Resolve<IBinarySerializer>()); }
		}
	}
}
