/*
 * Compares two items, returning the names of differing properties; contravariant, so a base-type
 * differentiator serves derived types.
 */
namespace Galrobex.Shell.ComponentModel;

interface IPropertyDifferentiator<in T>
{
	ISet<string> GetDifferingProperties(T item1, T item2);
}
