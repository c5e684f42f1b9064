/*
 * Stand-in for the Calcium framework, which no registry serves; written from the project's callers.
 * Names the class that serves an interface when nothing else is registered for it.
 */
namespace Calcium.InversionOfControl
{
	[AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class, Inherited = false)]
	public sealed class DefaultTypeAttribute : Attribute
	{
		public DefaultTypeAttribute(Type type)
		{
			Type = type ?? throw new ArgumentNullException(nameof(type));
		}

		public Type Type { get; }

		/// <summary>When true, the first instance built is kept and returned from then on.</summary>
		public bool Singleton { get; set; }
	}
}

namespace Calcium.InversionOfControl
{
	/// <summary>Marks the constructor that the container calls.</summary>
	[AttributeUsage(AttributeTargets.Constructor)]
	public sealed class InjectDependenciesAttribute : Attribute
	{
	}
}
