/*
 * Synchronous providers for zero, one or two arguments; unlike the async forms, T is covariant
 * because it is returned directly.
 */
namespace Galrobex.Platform.ComponentModel
{
    public interface IProvider<out T>
    {
        // Methods
        T ProvideItem();
    }

    public interface IProvider<in TArg, out T>
    {
        // Methods
        T ProvideItem(TArg arg);
    }

    public interface IProvider<in TArg1, in TArg2, out T>
    {
        // Methods
        T ProvideItem(TArg1 arg1, TArg2 arg2);
    }
}
