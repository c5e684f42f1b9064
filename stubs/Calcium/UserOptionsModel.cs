/*
 * Stand-in for the Calcium framework, which no registry serves; written from the project's callers.
 * User options: each option reads its value from the settings service (or a getter of its own) and
 * writes it back when the value changes or on Save. Options are registered by category with the
 * user options service, which hands them out grouped by category.
 */
using System.Collections;
using System.Globalization;
using Calcium.ComponentModel;
using Calcium.InversionOfControl;
using Calcium.Services;
using Calcium.UserOptionsModel;
using Calcium.UserOptionsModel.UserOptions;

namespace Calcium.UserOptionsModel.UserOptions
{
	public enum StorageLocation
	{
		Persistent,
		Transient,
	}

	public enum SaveOptionResultValue
	{
		Success,
		Failure,
	}

	public class OptionCategory
	{
		readonly Func<string> titleFunc;

		public OptionCategory(string id, Func<string> titleFunc)
		{
			Id = id ?? throw new ArgumentNullException(nameof(id));
			this.titleFunc = titleFunc ?? throw new ArgumentNullException(nameof(titleFunc));
		}

		public string Id { get; }

		public string Title => titleFunc();

		public override bool Equals(object? obj) => obj is OptionCategory other && other.Id == Id;

		public override int GetHashCode() => Id.GetHashCode();
	}

	public static class UriCanonicalAuthorityParser
	{
		/// <summary>The scheme, host and port of the URI in lower case, e.g. "https://example.com:443".</summary>
		public static string GetCanonicalAuthority(Uri uri)
		{
			ArgumentNullException.ThrowIfNull(uri);
			if (!uri.IsAbsoluteUri)
				throw new ArgumentException("The URI must be absolute.", nameof(uri));

			return $"{uri.Scheme}://{uri.IdnHost}:{uri.Port}".ToLowerInvariant();
		}
	}

	/// <summary>An option and its current value, kept in step with where the value is stored.</summary>
	public abstract class UserOptionBase<T> : ObservableBase, IUserOption, IUserOptionReaderWriter
	{
		readonly Func<string> displayNameFunc;
		readonly Func<T> settingDefaultValueFunc;
		readonly Func<Task<T>>? getSettingFunc;
		T value = default!;
		bool loaded;

		protected UserOptionBase(Func<string> displayNameFunc, string settingsKey, Func<T> settingDefaultValueFunc)
		{
			this.displayNameFunc = displayNameFunc ?? throw new ArgumentNullException(nameof(displayNameFunc));
			SettingsKey = settingsKey ?? throw new ArgumentNullException(nameof(settingsKey));
			this.settingDefaultValueFunc = settingDefaultValueFunc ?? throw new ArgumentNullException(nameof(settingDefaultValueFunc));
		}

		protected UserOptionBase(Func<string> displayNameFunc, Func<Task<T>> getSettingFunc,
			Func<T, Task<SaveOptionResult>> saveSettingFunc, Func<T> settingDefaultValueFunc)
		{
			this.displayNameFunc = displayNameFunc ?? throw new ArgumentNullException(nameof(displayNameFunc));
			this.getSettingFunc = getSettingFunc ?? throw new ArgumentNullException(nameof(getSettingFunc));
			SaveSettingFunc = saveSettingFunc ?? throw new ArgumentNullException(nameof(saveSettingFunc));
			this.settingDefaultValueFunc = settingDefaultValueFunc ?? throw new ArgumentNullException(nameof(settingDefaultValueFunc));
		}

		public string Name => displayNameFunc();

		public string? SettingsKey { get; }

		/// <summary>When set, saving goes through this function instead of the settings service.</summary>
		public Func<T, Task<SaveOptionResult>>? SaveSettingFunc { get; set; }

		public Func<string>? TemplateNameFunc { get; set; }

		public string TemplateName => TemplateNameFunc?.Invoke() ?? GetType().Name;

		public IUserOption UserOption => this;

		public SaveOptionResult? LastSaveResult { get; private set; }

		public T Value
		{
			get
			{
				if (!loaded)
					Refresh();

				return value;
			}
			set
			{
				loaded = true;
				if (Set(ref this.value, value) == AssignmentResult.Success)
					Save();
			}
		}

		public void Refresh()
		{
			loaded = true;
			T current;
			if (getSettingFunc != null)
				current = getSettingFunc().GetAwaiter().GetResult();
			else
				current = Dependency.Resolve<ISettingsService>().GetSetting(SettingsKey!, settingDefaultValueFunc());

			Set(ref value, current, nameof(Value));
			OnPropertyChanged(nameof(Name));
		}

		public async void Save()
		{
			try
			{
				if (SaveSettingFunc != null)
					LastSaveResult = await SaveSettingFunc(Value);
				else
				{
					Dependency.Resolve<ISettingsService>().SetSetting(SettingsKey!, Value);
					LastSaveResult = new SaveOptionResult(SaveOptionResultValue.Success);
				}
			}
			catch (Exception ex)
			{
				LastSaveResult = new SaveOptionResult(SaveOptionResultValue.Failure, ex.Message);
			}
		}
	}

	public class StringUserOption : UserOptionBase<string>
	{
		public StringUserOption(Func<string> displayNameFunc, string settingsKey, Func<string> settingDefaultValueFunc, string? displayCaption = null)
			: base(displayNameFunc, settingsKey, settingDefaultValueFunc)
		{
			DisplayCaption = displayCaption;
		}

		public string? DisplayCaption { get; }
	}

	public class BooleanUserOption : UserOptionBase<bool>
	{
		public BooleanUserOption(Func<string> displayNameFunc, string settingsKey, Func<bool> settingDefaultValueFunc)
			: base(displayNameFunc, settingsKey, settingDefaultValueFunc)
		{
		}
	}

	public class IntUserOption : UserOptionBase<int>
	{
		public IntUserOption(Func<string> displayNameFunc, string settingsKey, Func<int> settingDefaultValueFunc)
			: base(displayNameFunc, settingsKey, settingDefaultValueFunc)
		{
		}
	}
}

namespace Calcium.UserOptionsModel
{
	public interface IUserOption
	{
		string Name { get; }

		string? SettingsKey { get; }

		string TemplateName { get; }
	}

	public class SaveOptionResult
	{
		public SaveOptionResult(SaveOptionResultValue value, string? message = null)
		{
			Value = value;
			Message = message;
		}

		public SaveOptionResultValue Value { get; }

		public string? Message { get; }
	}

	public interface IUserOptionReaderWriter
	{
		IUserOption UserOption { get; }

		void Refresh();

		void Save();
	}

	public interface IListOption
	{
		string Name { get; }

		IEnumerable Values { get; }

		object? SelectedValue { get; set; }
	}

	/// <summary>An option whose value is one of a list; the list may be given as functions, so it can be localized.</summary>
	public class ListOption<T> : UserOptionBase<T>, IListOption
	{
		readonly Func<IEnumerable<T>> valuesFunc;

		public ListOption(Func<string> displayNameFunc, string settingsKey, Func<T> settingDefaultValueFunc, IList<Func<T>> values)
			: base(displayNameFunc, settingsKey, settingDefaultValueFunc)
		{
			ArgumentNullException.ThrowIfNull(values);
			valuesFunc = () => values.Select(f => f()).ToList();
		}

		public ListOption(Func<string> displayNameFunc, string settingsKey, Func<T> settingDefaultValueFunc, IList<T> values)
			: base(displayNameFunc, settingsKey, settingDefaultValueFunc)
		{
			ArgumentNullException.ThrowIfNull(values);
			valuesFunc = () => values;
		}

		public ListOption(Func<string> displayNameFunc, Func<Task<T>> getSettingFunc, Func<T, Task<SaveOptionResult>> saveSettingFunc,
			Func<T> settingDefaultValueFunc, IList<T> values)
			: base(displayNameFunc, getSettingFunc, saveSettingFunc, settingDefaultValueFunc)
		{
			ArgumentNullException.ThrowIfNull(values);
			valuesFunc = () => values;
		}

		public IEnumerable Values => valuesFunc().ToList();

		object? IListOption.SelectedValue
		{
			get => Value;
			set
			{
				if (value is T typed)
					Value = typed;
			}
		}
	}

	public interface IUserOptionGroupings : IEnumerable<IGrouping<OptionCategory, IUserOptionReaderWriter>>
	{
		/// <summary>Reads every option's value again.</summary>
		void Refresh();
	}

	[DefaultType(typeof(UserOptionsService), Singleton = true)]
	public interface IUserOptionsService
	{
		void Register(IEnumerable<IUserOption> options, OptionCategory category);

		IUserOptionGroupings UserOptionGroupings { get; }
	}

	public class UserOptionsService : IUserOptionsService
	{
		readonly List<(OptionCategory Category, IUserOptionReaderWriter Option)> registrations = new();
		readonly object sync = new();

		public void Register(IEnumerable<IUserOption> options, OptionCategory category)
		{
			ArgumentNullException.ThrowIfNull(options);
			ArgumentNullException.ThrowIfNull(category);

			lock (sync)
			{
				foreach (var option in options)
				{
					if (option is not IUserOptionReaderWriter readerWriter)
						throw new ArgumentException($"{option.GetType()} cannot read or write its value.", nameof(options));

					registrations.RemoveAll(r => r.Option.UserOption.SettingsKey != null
						&& r.Option.UserOption.SettingsKey == option.SettingsKey);
					registrations.Add((category, readerWriter));
				}
			}
		}

		public IUserOptionGroupings UserOptionGroupings
		{
			get
			{
				lock (sync)
					return new Groupings(registrations.GroupBy(r => r.Category, r => r.Option).ToList());
			}
		}

		sealed class Groupings(List<IGrouping<OptionCategory, IUserOptionReaderWriter>> groups) : IUserOptionGroupings
		{
			public void Refresh()
			{
				foreach (var option in groups.SelectMany(g => g))
					option.Refresh();
			}

			public IEnumerator<IGrouping<OptionCategory, IUserOptionReaderWriter>> GetEnumerator() => groups.GetEnumerator();

			IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
		}
	}

	/// <summary>Display names of languages by culture name, in each language's own words.</summary>
	public class KnownLanguages
	{
		public static KnownLanguages Instance { get; } = new();

		KnownLanguages()
		{
			LanguageTitles = CultureInfo.GetCultures(CultureTypes.AllCultures)
				.Where(culture => culture.Name.Length > 0)
				.ToDictionary(culture => culture.Name, culture => culture.NativeName, StringComparer.OrdinalIgnoreCase);
		}

		public IReadOnlyDictionary<string, string> LanguageTitles { get; }
	}
}
