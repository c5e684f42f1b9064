/*
 * Stand-in for the Calcium framework, which no registry serves; written from the project's callers.
 * Cached lookups of the properties of a class that carry a given attribute.
 */
using System.Collections.Concurrent;
using System.Reflection;
using Calcium.InversionOfControl;

namespace Calcium.Reflection
{
	public class PropertyWithAttribute
	{
		public PropertyWithAttribute(PropertyInfo propertyInfo, Attribute attribute)
		{
			PropertyInfo = propertyInfo;
			Attribute = attribute;
		}

		public PropertyInfo PropertyInfo { get; }

		public Attribute Attribute { get; }
	}

	[DefaultType(typeof(ReflectionCache), Singleton = true)]
	public interface IReflectionCache
	{
		IReadOnlyList<PropertyWithAttribute> GetPropertyAttributesForClass(Type classType, Type attributeType, bool includeInheritedAttributes);
	}

	public class ReflectionCache : IReflectionCache
	{
		readonly ConcurrentDictionary<(Type, Type, bool), IReadOnlyList<PropertyWithAttribute>> cache = new();

		public IReadOnlyList<PropertyWithAttribute> GetPropertyAttributesForClass(Type classType, Type attributeType, bool includeInheritedAttributes)
			=> cache.GetOrAdd((classType, attributeType, includeInheritedAttributes), key =>
				key.Item1.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.SelectMany(property => property.GetCustomAttributes(key.Item2, key.Item3)
						.Select(attribute => new PropertyWithAttribute(property, (Attribute)attribute)))
					.ToList());
	}
}

namespace Calcium.Device
{
	public interface IMemoryUsage
	{
		long ApplicationMemoryUsageMB { get; }

		long ApplicationAvailableMemoryMB { get; }

		long ApplicationMemoryLimitMB { get; }
	}
}
