/*
 * Bridges Microsoft.Extensions.Logging into the process-wide BarebonesLogger instance. Each call
 * formats its message right away and forwards it with the level converted to Calcium's. A level
 * counts as enabled when it is at or above that instance's minimum level.
 */
using Microsoft.Extensions.Logging;
using Galrobex.Platform.Logging;
using Galrobex.Platform.Logging.MicrosoftLogging;
using Galrobex.Shell.Logging;

namespace Galrobex.Platform.Client.Desktop;

internal class BarebonesLoggerWrapper : ILogger
{
   public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception,
      Func<TState, Exception, string> formatter)
   {
      var message = formatter(state, exception);
      BarebonesLogger.Instance.Write(logLevel.ToCalciumLogLevel(), message, exception);
   }

   public bool IsEnabled(LogLevel logLevel)
   {
      return BarebonesLogger.Instance.LogLevelMinimum.ToMicrosoftLogLevel() <= logLevel;
   }

   public IDisposable BeginScope<TState>(TState state)
   {
      return null;
   }
}
