/*
 * Marks a property with a factory type that must implement IJsonTypeFactory; any other type, or
 * null, throws ArgumentException at construction.
 */
using System.Text.Json;

namespace Galrobex.Platform.Text.Json.Serialization;

[AttributeUsage(AttributeTargets.Property)]
public class JsonTypeFactoryAttribute : Attribute
{
	public Type FactoryType { get; }

	public JsonTypeFactoryAttribute(Type factoryType)
	{
		if(!typeof(IJsonTypeFactory).IsAssignableFrom(factoryType))
		{
			throw new ArgumentException("Factory type must implement IJsonTypeFactory");
		}

		FactoryType = factoryType;
	}
}
