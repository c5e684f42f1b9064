/*
 * Synchronous provider contracts for zero, one or two arguments, with contravariant argument types
 * and a covariant result type.
 */
namespace Galrobex.Platform.ComponentModel;

public partial interface IProvider<out TResult> {
    TResult ProvideItem();
}

public partial interface IProvider<in TArg, out TResult> {
    TResult ProvideItem(TArg arg);
}

public partial interface IProvider<in TArg1, in TArg2, out TResult> {
    TResult ProvideItem(TArg1 arg1, TArg2 arg2);
}
