/*
 * Hands out pooled T values asynchronously inside disposable wrappers that expose the value
 * through Value.
 */
namespace Galrobex.Platform.DataModel.Pooling;

public interface IPool<T> : IDisposable
{
    Task<IPooledDisposable<T>> GetDisposableAsync();
}

public interface IPooledDisposable<out T> : IDisposable
{
    T Value { get; }
}
