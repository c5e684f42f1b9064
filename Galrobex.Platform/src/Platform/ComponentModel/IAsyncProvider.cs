/*
 * Asynchronous provider contracts for zero, one or two arguments; argument types are
 * contravariant, while the result stays invariant because Task is a class.
 */
using System.Threading.Tasks;

namespace Galrobex.Platform.ComponentModel;

public partial interface IAsyncProvider<TResult> {
    Task<TResult> ProvideItemAsync();
}

public partial interface IAsyncProvider<in TArg, TResult> {
    Task<TResult> ProvideItemAsync(TArg arg);
}

public partial interface IAsyncProvider<in TArg1, in TArg2, TResult> {
    Task<TResult> ProvideItemAsync(TArg1 arg1, TArg2 arg2);
}
