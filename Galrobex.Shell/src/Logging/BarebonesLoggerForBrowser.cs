/*
 * Implements IBarebonesLogger by printing each entry to standard output through Console.WriteLine.
 * Every level method, sync or async, funnels into Write or WriteAsync and passes along the caller
 * member name, file path and line number that the compiler filled in at the original call site.
 * Passing them on explicitly keeps the wrapper's own location from replacing them. Write and
 * WriteAsync drop entries below LogLevelMinimum, then format the level, message and exception
 * text, and add the caller location and a UTC timestamp. LogLevelMinimum is the only state, so
 * ClearAsync and Dispose have nothing to do.
 */
using Calcium.Logging;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Galrobex.Shell.Logging
{
    /// <summary>
    /// Writes log messages to the console.
    /// </summary>
    public class BarebonesLoggerForBrowser : IBarebonesLogger, IDisposable
    {
        public BarebonesLoggerForBrowser()
        {
        }

        /// <summary>
        /// Compared with each entry's level in the enum's numeric order; both Write and WriteAsync
        /// skip entries that order below it.
        /// </summary>
        public Calcium.Logging.LogLevel LogLevelMinimum { get; set; }


        /// <summary>
        /// Lines already written to the console cannot be taken back, so clearing does nothing and
        /// completes at once.
        /// </summary>
        public Task ClearAsync()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// WriteAsync contains no await, so it finishes its console write synchronously, and each
        /// async wrapper returns an already-completed task.
        /// </summary>
        public async Task TraceAsync(string message, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            await WriteAsync(Calcium.Logging.LogLevel.Trace, message, null, memberName, filePath, lineNumber).NoSync();
        }

        public async Task DebugAsync(string message, Exception exception = null, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            await WriteAsync(Calcium.Logging.LogLevel.Debug, message, exception, memberName, filePath, lineNumber).NoSync();
        }

        public async Task InfoAsync(string message, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            await WriteAsync(Calcium.Logging.LogLevel.Info, message, null, memberName, filePath, lineNumber).NoSync();
        }

        public async Task WarnAsync(string message, Exception exception = null, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            await WriteAsync(Calcium.Logging.LogLevel.Warn, message, exception, memberName, filePath, lineNumber).NoSync();
        }

        public async Task ErrorAsync(string message, Exception exception = null, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            await WriteAsync(Calcium.Logging.LogLevel.Error, message, exception, memberName, filePath, lineNumber).NoSync();
        }

        public async Task FatalAsync(string message, Exception exception = null, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            await WriteAsync(Calcium.Logging.LogLevel.Fatal, message, exception, memberName, filePath, lineNumber).NoSync();
        }

        /// <summary>
        /// Retrieves a textual representation of an exception and its inner exception
        /// </summary>
        private string GetExceptionText(Exception exception)
        {
            // A null exception yields null, which the interpolation in Write renders as empty
            // text, leaving just a trailing space after the message.
            if (exception == null)
                return null;
            // GetBaseException follows InnerException links to the innermost exception, and
            // comparing it with the outer exception below picks one of four layouts.
            Exception baseException = exception.GetBaseException();
            // Example: an InvalidOperationException wrapping an IOException that wraps nothing has
            // the IOException as both inner and base exception, so the last branch prints it
            // twice. It appears once as InnerException and once under GetBaseException(), where
            // its ToString text (type, message and stack) is followed by its StackTrace again.
            Exception innerException = exception.InnerException;

            // the exception is both the base exception and inner exception
            if (baseException == exception)
            {
                // there is no inner exception that has been added
                if (innerException == null)
                    return exception.Message + " " + exception.StackTrace;
                // there is an inner exception that was added
                else
                    return exception.Message + " " + exception.StackTrace + " \r\nInnerException: " + innerException.Message + " " + innerException.StackTrace + " ";
            }

            // the exception is an inner exception
            else
            {
                // there is no could-be-innerException stored
                if (innerException == null)
                    return exception.Message + " " + exception.StackTrace + " \r\nGetBaseException(): " + baseException + " " + baseException.StackTrace;
                // there is something in the inner exception but it is not the inner exception to the base exception
                else
                    return exception.Message + " " + exception.StackTrace + " \r\nInnerException: " + innerException.Message + " " + innerException.StackTrace + " \r\nGetBaseException(): " + baseException + " " + baseException.StackTrace;
            }
        }

        /// <summary>
        /// Gives the same output as Write, returned as a Task. Direct callers get their own
        /// location from the caller attributes, while the level wrappers forward the location they
        /// received.
        /// </summary>
        public async Task WriteAsync(Calcium.Logging.LogLevel logLevel, string message, Exception exception = null, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            // This is the same test as Write's logLevel < LogLevelMinimum, so an entry exactly at
            // the minimum is printed.
            if (LogLevelMinimum > logLevel)
                return;
            string messageExceptionStr = $"{logLevel}: {message} {GetExceptionText(exception)}";
            Console.WriteLine($"{messageExceptionStr}{Environment.NewLine}{memberName} in {filePath} line {lineNumber}{Environment.NewLine}{DateTime.UtcNow:o}{Environment.NewLine}");
        }

        /// <summary>
        /// This is the synchronous path behind the non-async level methods. Its single
        /// Console.WriteLine call keeps the lines of one entry together, because Console's writer
        /// is synchronized across threads.
        /// </summary>
        public void Write(Calcium.Logging.LogLevel logLevel, string message, Exception exception = null, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            if (logLevel < LogLevelMinimum)
                return;
            string text = $"{logLevel}: {message} {GetExceptionText(exception)}";
            string location = $"{memberName} in {filePath} line {lineNumber}";
            Console.WriteLine($"{text}{Environment.NewLine}{location}{Environment.NewLine}{DateTime.UtcNow:o}{Environment.NewLine}");
        }

        /// <summary>
        /// Trace and Info take no exception parameter, so they always pass null and their entries
        /// never carry exception text.
        /// </summary>
        public void Trace(string message, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            Write(Calcium.Logging.LogLevel.Trace, message, null, memberName, filePath, lineNumber);
        }

        public void Debug(string message, Exception exception = null, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            Write(Calcium.Logging.LogLevel.Debug, message, exception, memberName, filePath, lineNumber);
        }

        public void Info(string message, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            Write(Calcium.Logging.LogLevel.Info, message, null, memberName, filePath, lineNumber);
        }

        public void Warn(string message, Exception exception = null, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            Write(Calcium.Logging.LogLevel.Warn, message, exception, memberName, filePath, lineNumber);
        }

        public void Error(string message, Exception exception = null, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            Write(Calcium.Logging.LogLevel.Error, message, exception, memberName, filePath, lineNumber);
        }

        public void Fatal(string message, Exception exception = null, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            Write(Calcium.Logging.LogLevel.Fatal, message, exception, memberName, filePath, lineNumber);
        }

        /// <summary>
        /// The logger owns nothing that needs releasing, and the console is left open.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
