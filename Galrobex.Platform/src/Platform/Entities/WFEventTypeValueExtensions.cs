/*
 * Converts a WFEventTypeId to the byte that is stored as its database identifier.
 */
namespace Galrobex.Platform.Entities;

/// <summary>
/// Provides extension methods for converting <see cref="WFEventTypeId"/> enumeration values
/// to their corresponding database identifier representation. This class is useful
/// for mapping strongly-typed enumeration values to raw database-compatible formats
/// while ensuring a clean and consistent transformation process.
/// </summary>
public static class WFEventTypeValueExtensions
{
	/// <summary>
	/// The explicit cast is unchecked by default, so the identifier is the enum's numeric value
	/// reduced modulo 256.
	/// </summary>
	public static byte ToDatabaseId(this WFEventTypeId value) => (byte)value;
}
