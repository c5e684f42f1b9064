/*
 * Returns the type name unchanged; PolymorphicConverter uses it as its fallback name.
 */
namespace Galrobex.Platform.Text.Json.Serialization;

public class JsonNamingConventions
{
	public static string GetTypeName(string typeName)
	{
		return typeName;
	}
}
