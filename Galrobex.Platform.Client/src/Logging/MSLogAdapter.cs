/*
 * Lets code written against Microsoft.Extensions.Logging write into an ILog. Information maps to
 * Info, Warning to Warn and Critical to Fatal, and the other levels keep their names. The
 * formatter runs only after the matching Enabled check passes, so no message is built for a
 * disabled level. IsEnabled uses the same level mapping, so callers that check it first get the
 * same answer that Log acts on.
 */
using System;
using Calcium.Logging;
using Microsoft.Extensions.Logging;
using LogLevel = Microsoft.Extensions.Logging.LogLevel;

namespace Galrobex.Platform.Logging;

internal class MSLogAdapter(ILog log) : ILogger
{
    public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
    {
        // A value outside the enum matches no case and is dropped without error, while IsEnabled
        // throws for the same value.
        switch (logLevel)
        {
            case LogLevel.Trace:
                if (!log.TraceEnabled)
                    return;

                // The exception is passed along as given, alongside the formatted text, so it is
                // not lost when the formatter leaves it out of the message.
                log.Trace(formatter(state, exception), exception);
                break;
            case LogLevel.Debug:
                if (!log.DebugEnabled)
                    return;

                log.Debug(formatter(state, exception), exception);
                break;
            case LogLevel.Information:
                if (!log.InfoEnabled)
                    return;

                log.Info(formatter(state, exception), exception);
                break;
            case LogLevel.Warning:
                if (!log.WarnEnabled)
                    return;

                log.Warn(formatter(state, exception), exception);
                break;
            case LogLevel.Error:
                if (!log.ErrorEnabled)
                    return;

                log.Error(formatter(state, exception), exception);
                break;
            case LogLevel.Critical:
                if (!log.FatalEnabled)
                    return;

                log.Fatal(formatter(state, exception), exception);
                break;
            case LogLevel.None:
                return;
        }
    }

    /// <summary>
    /// LogLevel.None always reports false, matching Log, which writes nothing for it.
    /// </summary>
    public bool IsEnabled(LogLevel logLevel) =>
        logLevel switch
        {
            LogLevel.Trace => log.TraceEnabled,
            LogLevel.Debug => log.DebugEnabled,
            LogLevel.Information => log.InfoEnabled,
            LogLevel.Warning => log.WarnEnabled,
            LogLevel.Error => log.ErrorEnabled,
            LogLevel.Critical => log.FatalEnabled,
            LogLevel.None => false,
            _ => throw new ArgumentOutOfRangeException($"Unknown LogLevel {logLevel}.")
        };

    /// <summary>
    /// Returning null means scope state is discarded. A using block over the result still works
    /// because using accepts null.
    /// </summary>
    public IDisposable? BeginScope<TState>(TState state) => null;
}
