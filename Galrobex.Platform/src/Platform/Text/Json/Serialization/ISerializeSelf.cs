/*
 * An object that decides its own JSON form, given the serializer to write it with.
 */
namespace Galrobex.Platform.Text.Json.Serialization;

public interface ISerializeSelf
{
	string Serialize(IJsonSerializer serializer);
}
