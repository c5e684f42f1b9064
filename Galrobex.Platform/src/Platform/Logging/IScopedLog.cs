/*
 * A log that adds the scopes open in the current async flow to every entry it writes.
 */
using Calcium.InversionOfControl;
using Calcium.Logging;

namespace Galrobex.Platform.Logging;

[DefaultType(typeof(ScopedLog), Singleton = true)]
public interface IScopedLog : ILog
{
    IDisposable BeginScope(string scopeMessage);

    IDisposable BeginScope(IReadOnlyDictionary<string, object> fields);
}
