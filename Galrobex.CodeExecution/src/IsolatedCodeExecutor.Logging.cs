/*
 * Forwards a log message sent from guest code to the host log, skipping all work when its level is
 * disabled and rebuilding any attached exception first.
 */
using System;
using Calcium.Logging;
using Galrobex.CodeExecution.CallbackModel;
using Galrobex.CodeExecution.Logging;

namespace Galrobex.CodeExecution;

internal partial class IsolatedCodeExecutor
{
    private void WriteLogFromGuest(LogMessage logMessage)
    {
        var log = this.log.Value;
        var logEnabled = log.IsLogEnabledForLevel(logMessage.LogLevel);
        if (!logEnabled)
        {
            return;
        }
        Exception? exception = null;
        if (logMessage.ExceptionForLogging is not null)
        {
            exception = logMessage.ExceptionForLogging.ToCallbackException();
        }
        // The write task is discarded, so the callback returns to the guest without waiting for
        // the write to finish.
        _ = log.WriteAsync(
            logMessage.LogLevel,
            logMessage.Message,
            exception,
            logMessage.Properties,
            logMessage.MemberName,
            logMessage.FilePath,
            logMessage.LineNumber).ConfigureAwait(false);
    }
}
