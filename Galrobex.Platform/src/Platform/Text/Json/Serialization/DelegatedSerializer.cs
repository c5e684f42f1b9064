/*
 * Forwards serialization of an item, with its escaping flag, to the serializer passed in.
 */
namespace Galrobex.Platform.Text.Json.Serialization;

public class DelegatedSerializer
{
	public string Serialize<T>(T item, IJsonSerializer serializer, bool enableUnsafeJsonEscaping)
	{
		return serializer.Serialize<T>(item, enableUnsafeJsonEscaping);
	}
}
