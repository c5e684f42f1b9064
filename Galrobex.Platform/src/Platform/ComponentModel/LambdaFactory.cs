using System;

namespace Galrobex.Platform.ComponentModel;

public class LambdaFactory<T> : IFactory<T> {
    private readonly Func<T> createFunc;

    public LambdaFactory(Func<T> createFunc) {
        this.createFunc = createFunc ?? throw new ArgumentNullException(nameof(createFunc));
    }

    public T Create() {
        // just directly invoke - we don't need to do anything else
        return this.createFunc();
    }
}
