using System;
using System.Threading.Tasks;

namespace Galrobex.Platform.ComponentModel;

public class AsyncLambdaFactory<T> : IAsyncFactory<T> {
    private readonly Func<Task<T>> createFunc;

    public AsyncLambdaFactory(Func<Task<T>> createFunc) {
        this.createFunc = createFunc ?? throw new ArgumentNullException(nameof(createFunc));
    }

    public Task<T> CreateAsync() {
        // just directly invoke - we don't need to do anything else
        return this.createFunc();
    }
}

public class AsyncLambdaFactory<TArg, TResult> : IAsyncFactory<TArg, TResult> {
    private readonly Func<TArg, Task<TResult>> createFunc;

    public AsyncLambdaFactory(Func<TArg, Task<TResult>> createFunc) {
        this.createFunc = createFunc ?? throw new ArgumentNullException(nameof(createFunc));
    }

    public Task<TResult> CreateAsync(TArg arg) {
        // just directly invoke - we don't need to do anything else
        return this.createFunc(arg);
    }
}

public class AsyncLambdaFactory<TArg1, TArg2, TResult> : IAsyncFactory<TArg1, TArg2, TResult> {
    private readonly Func<TArg1, TArg2, Task<TResult>> createFunc;

    public AsyncLambdaFactory(Func<TArg1, TArg2, Task<TResult>> createFunc) {
        this.createFunc = createFunc ?? throw new ArgumentNullException(nameof(createFunc));
    }

    public Task<TResult> CreateAsync(TArg1 arg1, TArg2 arg2) {
        // just directly invoke - we don't need to do anything else
        return this.createFunc(arg1, arg2);
    }
}
