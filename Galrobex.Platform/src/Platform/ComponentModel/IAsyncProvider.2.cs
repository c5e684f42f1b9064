/*
 * Asynchronous providers with the same zero, one and two argument shapes as IAsyncFactory; TResult
 * stays invariant because Task<TResult> is not covariant.
 */
using System.Threading.Tasks;

namespace Galrobex.Platform.ComponentModel
{
    public interface IAsyncProvider<T>
    {
        // Methods
        Task<T> ProvideItemAsync();
    }

    public interface IAsyncProvider<in TArg, TResult>
    {
        // Methods
        Task<TResult> ProvideItemAsync(TArg arg);
    }

    public interface IAsyncProvider<in TArg1, in TArg2, TResult>
    {
        // Methods
        Task<TResult> ProvideItemAsync(TArg1 arg1, TArg2 arg2);
    }
}
