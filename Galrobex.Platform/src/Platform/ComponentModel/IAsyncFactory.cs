/*
 * Asynchronous factory contracts for zero, one or two arguments; argument types are contravariant,
 * while the result stays invariant because Task is a class.
 */
using System.Threading.Tasks;

namespace Galrobex.Platform.ComponentModel;

public partial interface IAsyncFactory<TResult> {
    Task<TResult> CreateAsync();
}

public partial interface IAsyncFactory<in TArg, TResult> {
    Task<TResult> CreateAsync(TArg arg);
}

public partial interface IAsyncFactory<in TArg1, in TArg2, TResult> {
    Task<TResult> CreateAsync(TArg1 arg1, TArg2 arg2);
}
