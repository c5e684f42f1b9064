using System;
using System.Threading.Tasks;

namespace Galrobex.Platform.ComponentModel;

public class AsyncLambdaProvider<T> : IAsyncProvider<T> {
    private readonly Func<Task<T>> provideItemFunc;

    public AsyncLambdaProvider(Func<Task<T>> provideItemFunc) {
        this.provideItemFunc = provideItemFunc ?? throw new ArgumentNullException(nameof(provideItemFunc));
    }

    public Task<T> ProvideItemAsync() {
        // just directly invoke - we don't need to do anything else
        return this.provideItemFunc();
    }
}

public class AsyncLambdaProvider<TArg, TResult> : IAsyncProvider<TArg, TResult> {
    private readonly Func<TArg, Task<TResult>> provideFunc;

    public AsyncLambdaProvider(Func<TArg, Task<TResult>> provideItemFunc) {
        this.provideFunc = provideItemFunc ?? throw new ArgumentNullException(nameof(provideItemFunc));
    }

    public Task<TResult> ProvideItemAsync(TArg arg) {
        // just directly invoke - we don't need to do anything else
        return this.provideFunc(arg);
    }
}

public class AsyncLambdaProvider<TArg1, TArg2, TResult> : IAsyncProvider<TArg1, TArg2, TResult> {
    private readonly Func<TArg1, TArg2, Task<TResult>> provideItemFunc;

    public AsyncLambdaProvider(Func<TArg1, TArg2, Task<TResult>> provideItemFunc) {
        this.provideItemFunc = provideItemFunc ?? throw new ArgumentNullException(nameof(provideItemFunc));
    }

    public Task<TResult> ProvideItemAsync(TArg1 arg1, TArg2 arg2) {
        // just directly invoke - we don't need to do anything else
        return this.provideItemFunc(arg1, arg2);
    }
}
