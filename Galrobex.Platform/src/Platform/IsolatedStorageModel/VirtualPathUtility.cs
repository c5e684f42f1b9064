/*
 * Joins two path pieces with exactly one forward slash between them, whatever the host's own
 * separator is.
 */
using System;

namespace Galrobex.Platform.IsolatedStorageModel;

/// <summary>
/// Utility class to join paths using only the '/' as the directory separator.
/// </summary>
internal static class VirtualPathUtility
{
	/// <summary>
	/// Joins two path components, ensuring there is a '/' between them.
	/// </summary>
	/// <param name="left">The left part of the path.</param>
	/// <param name="right">The right part of the path.</param>
	/// <returns>The combined path with a single '/' separator.</returns>
	internal static string Join(string left, string right)
	{
		// Only forward slashes at the seam are trimmed: Join("a//", "/b/") gives "a/b/", and
		// backslashes are kept as they are.
		return left.TrimEnd('/') + "/" + right.TrimStart('/');
	}
}
