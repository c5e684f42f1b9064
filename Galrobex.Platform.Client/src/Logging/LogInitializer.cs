/*
 * Builds the app's log as a CompositeLog over three sinks, each with its own minimum level, and
 * writes the file sink to log.ndjson under the given folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Calcium.Logging;
using Calcium.Logging.Loggers;
using Galrobex.Shell.Logging;
using Galrobex.Shell.Logging.FileLogging;

namespace Galrobex.Platform.Logging;

internal class LogInitializer
{
    internal ILog InitializeLog(string appDataDirPath)
    {
        var fileLogPath = Path.Combine(appDataDirPath, "log.ndjson");
        // 2 * 1024 * 1024 = 2,097,152 bytes is passed as maxBytes, and 1,048,576 bytes as
        // retainBytes.
        const int maxLogBytes = 2 * 1024 * 1024;
        const int retainLogBytes = 1 * 1024 * 1024;

        var logs = new List<ILog>(3);
        // SetCount makes the list hold three null slots, so the span covers indexes 0 to 2.
        // Without it the span would be empty and span[0] would throw.
        CollectionsMarshal.SetCount(logs, 3);
        var span = CollectionsMarshal.AsSpan(logs);
        span[0] = new DebugLog { MinimumLogLevel = LogLevel.Verbose };
        span[1] = new MessengerLog { MinimumLogLevel = LogLevel.Info };
        span[2] = new TruncatingNdjsonFileLog(fileLogPath, maxBytes: maxLogBytes, retainBytes: retainLogBytes)
        {
            MinimumLogLevel = LogLevel.Verbose
        };
        // The composite's Debug minimum is set on its own and does not change the Verbose or Info
        // minimums set on the sinks.
        var log = new CompositeLog(logs)
        {
            MinimumLogLevel = LogLevel.Debug
        };
        return log;
    }
}
