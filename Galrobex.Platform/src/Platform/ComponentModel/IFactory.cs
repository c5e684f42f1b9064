/*
 * Synchronous factory contracts for zero, one or two arguments, with contravariant argument types
 * and a covariant result type.
 */
namespace Galrobex.Platform.ComponentModel;

public partial interface IFactory<out TResult> {
    TResult Create();
}

public partial interface IFactory<in TArg, out TResult> {
    TResult Create(TArg arg);
}

public partial interface IFactory<in TArg1, in TArg2, out TResult> {
    TResult Create(TArg1 arg1, TArg2 arg2);
}
