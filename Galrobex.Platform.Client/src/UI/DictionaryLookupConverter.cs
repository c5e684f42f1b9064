/*
 * Multi-binding converter that looks up the second value as a key in the first. It tries
 * IReadOnlyDictionary<object, object> directly and otherwise falls back to a reflected
 * single-parameter indexer. A missing first or second value, a missing key, no indexer, or any
 * indexer failure yields the unset value.
 */
using Avalonia.Data.Converters;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Galrobex.Platform.UI;

public sealed class DictionaryLookupConverter : IMultiValueConverter
{
	public object Convert(IList<object> values, Type targetType, object parameter, CultureInfo culture)
	{
		if (values.Count < 2 || values[0] == null || values[1] == null)
		{
			return Avalonia.AvaloniaProperty.UnsetValue;
		}

		// Case Generic IReadOnlyDictionary is used so it can be faster
		if (values[0] is IReadOnlyDictionary<object, object> dictionary)
		{
			// A key that is absent gives unset rather than null.
			if (!dictionary.TryGetValue(values[1], out object? value))
			{
				return Avalonia.AvaloniaProperty.UnsetValue;
			}
			return value;
		}

		// Otherwise look for an indexer that takes a single parameter
		object indexableObject = values[0];
		object index = values[1];

		// Generic dictionaries with other type arguments, such as Dictionary<string, int>, do not
		// match the object-typed interface and land here. The first public property with exactly
		// one index parameter is used.
		var property = indexableObject.GetType().GetProperties()
				.FirstOrDefault(p => p.GetIndexParameters().Length == 1);

		if (property == null)
		{
			return Avalonia.AvaloniaProperty.UnsetValue;
		}

		try
		{
			// Example: Dictionary<string, int> looked up with a missing "a" throws
			// KeyNotFoundException, and a key of the wrong type throws ArgumentException; the
			// catch turns both into unset.
			return property.GetValue(indexableObject, new[] { index })!;
		}
		catch
		{
			// Cannot use index parameter
			return Avalonia.AvaloniaProperty.UnsetValue;
		}
	}
}
