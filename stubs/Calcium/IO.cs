/*
 * Stand-in for the Calcium framework, which no registry serves; written from the project's callers.
 * Objects that save themselves to XML, and a binary serializer for values a store has no column
 * for. The default serializer writes the value's type name and then its JSON form, so Deserialize
 * needs no type from the caller.
 */
using System.Text;
using System.Text.Json;
using System.Xml.Linq;
using Calcium.InversionOfControl;

namespace Calcium.IO
{
	public interface IXmlConvertible
	{
		XElement ToXElement();

		void FromXElement(XElement element);
	}

	[DefaultType(typeof(JsonBinarySerializer), Singleton = true)]
	public interface IBinarySerializer
	{
		byte[] Serialize(object value);

		object Deserialize(Stream stream);
	}

	public class JsonBinarySerializer : IBinarySerializer
	{
		public byte[] Serialize(object value)
		{
			ArgumentNullException.ThrowIfNull(value);
			var type = value.GetType();
			var typeName = $"{type.FullName}, {type.Assembly.GetName().Name}";
			return Encoding.UTF8.GetBytes(typeName + "\n" + JsonSerializer.Serialize(value, type));
		}

		public object Deserialize(Stream stream)
		{
			using var reader = new StreamReader(stream, Encoding.UTF8);
			var typeName = reader.ReadLine() ?? throw new InvalidDataException("The serialized value has no type name.");
			var type = Type.GetType(typeName, throwOnError: true)!;
			return JsonSerializer.Deserialize(reader.ReadToEnd(), type)
				?? throw new InvalidDataException($"The serialized {type} is null.");
		}
	}
}
