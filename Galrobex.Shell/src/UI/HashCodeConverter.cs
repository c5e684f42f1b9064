/*
 * Shows an object's identity hash as text for debugging, and leaves the source untouched when
 * converting back.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using Avalonia.Data;
using Avalonia.Data.Converters;

namespace Galrobex.Shell.UI
{
	/// <summary>
	/// Converts an object to its GetHashCode() representation as a string. This is approximately the same as memory location. Useful for debugging display.
	/// </summary>
	public class HashCodeConverter : IValueConverter
	{
		/// <summary>
		/// Converts an object to its GetHashCode() representation as a string.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="targetType"></param>
		/// <param name="parameter"></param>
		/// <param name="culture"></param>
		/// <returns></returns>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null)
			{
				return "null";
			}
			// RuntimeHelpers.GetHashCode ignores any GetHashCode override, so two equal but
			// distinct objects show different numbers. One object keeps its number for its
			// lifetime, but distinct objects can still share a number. Invariant culture makes the
			// text identical in every culture.
			return RuntimeHelpers.GetHashCode(value).ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Converting back does not do anything since we don't want to influence the underlying (undisplayed) object at all, and can't convert a hash code back into an object.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="targetType"></param>
		/// <param name="parameter"></param>
		/// <param name="culture"></param>
		/// <returns></returns>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return BindingOperations.DoNothing;
		}
	}
}
