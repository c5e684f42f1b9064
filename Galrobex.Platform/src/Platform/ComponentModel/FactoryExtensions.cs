/*
 * Wraps a factory's Create result in a ValueTask; an exception from Create becomes a faulted
 * ValueTask instead of a throw.
 */
using System;
using System.Threading.Tasks;

namespace Galrobex.Platform.ComponentModel;

public static class FactoryExtensions {
    public static ValueTask<T> ToValueTask<T>(this IFactory<T> factory) {
        try {
            return new(factory.Create());
        }
        catch (Exception exc) {
            return ValueTask.FromException<T>(exc);
        }
    }
}
