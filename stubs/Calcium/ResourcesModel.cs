/*
 * Stand-in for the Calcium framework, which no registry serves; written from the project's callers.
 * Replaces tags such as ${name:argument} in text with what the converter registered under that
 * name makes of the argument; a tag without a converter name is looked up in the given values.
 */
using System.Text;
using Calcium.ResourcesModel;

namespace Calcium
{
	public interface IConverter
	{
		object Convert(object fromValue);
	}
}

namespace Calcium.Services
{
	public interface IStringParserService
	{
		void RegisterConverter(string tagName, IConverter converter);

		void RegisterConverter(string tagName, Func<object?, object?> convertFunc);

		string Parse(string text, IDictionary<string, object?>? tagValues = null, TagDelimiters? delimiters = null);
	}
}

namespace Calcium.ResourcesModel
{
	public class TagDelimiters
	{
		public static TagDelimiters Default { get; } = new("${", "}");

		public TagDelimiters(string start, string end)
		{
			Start = string.IsNullOrEmpty(start) ? throw new ArgumentException("A start delimiter is required.", nameof(start)) : start;
			End = string.IsNullOrEmpty(end) ? throw new ArgumentException("An end delimiter is required.", nameof(end)) : end;
		}

		public string Start { get; }

		public string End { get; }
	}

	public class StringParserService : Calcium.Services.IStringParserService
	{
		readonly Dictionary<string, Func<object?, object?>> converters = new(StringComparer.OrdinalIgnoreCase);
		readonly object sync = new();

		public void RegisterConverter(string tagName, IConverter converter)
		{
			ArgumentNullException.ThrowIfNull(converter);
			RegisterConverter(tagName, value => converter.Convert(value!));
		}

		public void RegisterConverter(string tagName, Func<object?, object?> convertFunc)
		{
			ArgumentException.ThrowIfNullOrWhiteSpace(tagName);
			ArgumentNullException.ThrowIfNull(convertFunc);
			lock (sync)
				converters[tagName] = convertFunc;
		}

		public string Parse(string text, IDictionary<string, object?>? tagValues = null, TagDelimiters? delimiters = null)
		{
			if (string.IsNullOrEmpty(text))
				return text;

			delimiters ??= TagDelimiters.Default;
			var result = new StringBuilder(text.Length);
			int position = 0;

			while (position < text.Length)
			{
				int start = text.IndexOf(delimiters.Start, position, StringComparison.Ordinal);
				if (start < 0)
					break;

				int contentStart = start + delimiters.Start.Length;
				int end = text.IndexOf(delimiters.End, contentStart, StringComparison.Ordinal);
				if (end < 0)
					break;

				result.Append(text, position, start - position);
				string tag = text.Substring(contentStart, end - contentStart);
				result.Append(Replace(tag, tagValues) ?? text.Substring(start, end + delimiters.End.Length - start));
				position = end + delimiters.End.Length;
			}

			result.Append(text, position, text.Length - position);
			return result.ToString();
		}

		string? Replace(string tag, IDictionary<string, object?>? tagValues)
		{
			int separator = tag.IndexOf(':');
			if (separator > 0)
			{
				string name = tag.Substring(0, separator).Trim();
				Func<object?, object?>? converter;
				lock (sync)
					converters.TryGetValue(name, out converter);

				if (converter != null)
					return converter(tag.Substring(separator + 1))?.ToString();
			}

			if (tagValues != null && tagValues.TryGetValue(tag.Trim(), out var value))
				return value?.ToString();

			return null;
		}
	}
}

namespace Calcium.Extras.Services
{
	/// <summary>Registers the converters that every application has on a string parser.</summary>
	public class StringParserConfiguration
	{
		public void Apply(Calcium.Services.IStringParserService stringParserService)
		{
			ArgumentNullException.ThrowIfNull(stringParserService);
			stringParserService.RegisterConverter("env", name => Environment.GetEnvironmentVariable(name?.ToString() ?? string.Empty));
		}
	}
}
