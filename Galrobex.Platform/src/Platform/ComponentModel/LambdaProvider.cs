using System;

namespace Galrobex.Platform.ComponentModel;

public class LambdaProvider<T> : IProvider<T> {
    private readonly Func<T> provideItemFunc;

    public LambdaProvider(Func<T> provideItemFunc) {
        this.provideItemFunc = provideItemFunc ?? throw new ArgumentNullException(nameof(provideItemFunc));
    }

    public T ProvideItem() {
        // just directly invoke - we don't need to do anything else
        return this.provideItemFunc();
    }
}

public class LambdaProvider<TArg, TResult> : IProvider<TArg, TResult> {
    private readonly Func<TArg, TResult> provideItemFunc;

    public LambdaProvider(Func<TArg, TResult> provideItemFunc) {
        this.provideItemFunc = provideItemFunc ?? throw new ArgumentNullException(nameof(provideItemFunc));
    }

    public TResult ProvideItem(TArg arg) {
        // just directly invoke - we don't need to do anything else
        return this.provideItemFunc(arg);
    }
}

public class LambdaProvider<TArg1, TArg2, TResult> : IProvider<TArg1, TArg2, TResult> {
    private readonly Func<TArg1, TArg2, TResult> provideItemFunc;

    public LambdaProvider(Func<TArg1, TArg2, TResult> provideItemFunc) {
        this.provideItemFunc = provideItemFunc ?? throw new ArgumentNullException(nameof(provideItemFunc));
    }

    public TResult ProvideItem(TArg1 arg1, TArg2 arg2) {
        // just directly invoke - we don't need to do anything else
        return this.provideItemFunc(arg1, arg2);
    }
}
