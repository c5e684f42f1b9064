/*
 * Asynchronous factories for zero, one or two arguments; in lets a factory that takes a base
 * argument type stand in for one that takes a derived type.
 */
using System.Threading.Tasks;

namespace Galrobex.Platform.ComponentModel
{
    public interface IAsyncFactory<T>
    {
        // Methods
        Task<T> CreateAsync();
    }

    public interface IAsyncFactory<in TArg, TResult>
    {
        // Methods
        Task<TResult> CreateAsync(TArg arg);
    }

    public interface IAsyncFactory<in TArg1, in TArg2, TResult>
    {
        // Methods
        Task<TResult> CreateAsync(TArg1 arg1, TArg2 arg2);
    }
}
