/*
 * out T lets an IFactory<Derived> be used as an IFactory<Base>.
 */
namespace Galrobex.Platform.ComponentModel
{
    public interface IFactory<out T>
    {
        // Methods
        T Create();
    }
}
