/*
 * Writes startup log entries as plain text to one file, and lets the user clear that file or open
 * it in a viewer. Every level method, sync or async, passes its entry to Write or WriteAsync.
 * Those two filter by LogLevelMinimum, add any exception text and caller details, and append the
 * entry while holding one semaphore. ClearAsync takes the same semaphore, empties the file and
 * clears a flag so that the next write recreates the file instead of appending. CompositeLog, also
 * declared here, passes each entry on to a list of other logs in order.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Calcium;
using Calcium.Concurrency;
using Calcium.Logging;

namespace Galrobex.Shell.Logging;

/// <summary>
/// Adds clearing and opening of the log file to the IBarebonesLogger members.
/// </summary>
public interface IBarebonesLoggerForDesktop : IBarebonesLogger
{
    public Task ClearAsync();

    public void OpenLogInDefaultReader();
}

/// <summary>
///     A very, very basic logger that's used during startup to
///     allow the user to get information out of the app if there
///     is too little contextual information in the clip logs to
///     troubleshoot an initialization scenario.
/// </summary>
public class BarebonesLoggerForDesktop : IBarebonesLoggerForDesktop
{
    /// <summary>
    /// A relative path, including the default Startup.log, resolves against the process's current
    /// directory.
    /// </summary>
    private readonly string pathToLogFile;
    /// <summary>
    /// Entries whose level compares lower than this value are dropped before any formatting or
    /// locking happens.
    /// </summary>
    public LogLevel LogLevelMinimum { get; set; }

    /// <summary>
    /// Starts true so that entries already in the file are kept. ClearAsync sets it false, and the
    /// next Write or WriteAsync then opens with FileMode.Create and sets it back to true, so only
    /// that one write overwrites.
    /// </summary>
    private bool appendToFileInsteadOfOverwriting = true;

    /// <summary>
    /// One slot shared by ClearAsync, Write and WriteAsync. The sync and async paths therefore
    /// never hold the file for writing at the same time, and the append flag is read and reset
    /// together with the write.
    /// </summary>
    private readonly SemaphoreSlim semaphoreSlim = new(1, 1);

    public BarebonesLoggerForDesktop(string pathToLogFile = "Startup.log")
    {
        // A null path fails here rather than on the first write.
        this.pathToLogFile = pathToLogFile ?? throw new ArgumentNullException(nameof(pathToLogFile));
    }

    public async Task ClearAsync()
    {
        await semaphoreSlim.WaitAsync().NoSync();
        try
        {
            // Set under the lock, so the next write, whether it is already waiting or comes later,
            // opens with FileMode.Create instead of FileMode.Append.
            appendToFileInsteadOfOverwriting = false;

            // FileMode.Create empties an existing file or creates a new one. The sharing flags let
            // other handles keep reading, writing or deleting it meanwhile.
            await using var fs = new FileStream(
                pathToLogFile,
                FileMode.Create,
                FileAccess.Write,
                FileShare.ReadWrite | FileShare.Delete,
                bufferSize: 4096,
                options: FileOptions.Asynchronous);

            // Flush so the truncation is guaranteed to hit disk.
            await fs.FlushAsync().NoSync();
        }
        finally
        {
            semaphoreSlim.Release();
        }
    }

    // Trace
    public async Task TraceAsync(string message, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0)
    {
        await WriteAsync(LogLevel.Trace, message, null, memberName, filePath, lineNumber).NoSync();
    }

    // Debug
    public async Task DebugAsync(string message, Exception? exception = null, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0)
    {
        await WriteAsync(LogLevel.Debug, message, exception, memberName, filePath, lineNumber).NoSync();
    }

    // Info
    public async Task InfoAsync(string message, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0)
    {
        await WriteAsync(LogLevel.Info, message, null, memberName, filePath, lineNumber).NoSync();
    }

    // Warn
    public async Task WarnAsync(string message, Exception? exception = null, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0)
    {
        await WriteAsync(LogLevel.Warn, message, exception, memberName, filePath, lineNumber).NoSync();
    }

    // Error
    public async Task ErrorAsync(string message, Exception? exception = null, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0)
    {
        await WriteAsync(LogLevel.Error, message, exception, memberName, filePath, lineNumber).NoSync();
    }

    // Fatal
    public async Task FatalAsync(string message, Exception? exception = null, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0)
    {
        await WriteAsync(LogLevel.Fatal, message, exception, memberName, filePath, lineNumber).NoSync();
    }

    /// <summary>
    /// Returns null when there is no exception, which leaves only a trailing space after the
    /// message. For example, if A wraps B and B wraps C, GetBaseException() returns C and
    /// InnerException is B, so the middle branch prints A, then B, then C on separate lines. The
    /// first branch runs when GetBaseException returns the exception itself, and it still prints
    /// any inner exception. The last branch needs no inner exception and a different base
    /// exception, which only an override of GetBaseException produces.
    /// </summary>
    private string? GetExceptionText(Exception? exception)
    {
        if (exception == null)
            return null;

        // Fetch the base and inner exceptions
        var baseException = exception.GetBaseException();
        var innerException = exception.InnerException;

        if (baseException == exception)
        {
            // If there's no additional base exception
            return innerException == null
                ? $"{exception.Message} {exception.StackTrace}"
                : $"{exception.Message} {exception.StackTrace} \r\n" +
                  $"InnerException: {innerException.Message} {innerException.StackTrace} ";
        }
        else if (innerException != null)
        {
            // If an inner exception exists
            return $"{exception.Message} {exception.StackTrace} \r\n" +
                   $"InnerException: {innerException.Message} {innerException.StackTrace} \r\n" +
                   $"GetBaseException(): {baseException} {baseException.StackTrace}";
        }
        else
        {
            // If it's a different base exception
            return $"{exception.Message} {exception.StackTrace} \r\n" +
                   $"GetBaseException(): {baseException} {baseException.StackTrace}";
        }
    }

    // Write
    public async Task WriteAsync(LogLevel logLevel, string message, Exception? exception = null, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0)
    {
        if (this.LogLevelMinimum > logLevel)
            return;
        var exceptionText = GetExceptionText(exception);

        var fullLogText = $"{logLevel}: {message} {exceptionText}";

        await this.semaphoreSlim.WaitAsync().NoSync();

        try
        {
            // Reading and resetting the flag under the lock means exactly one write after
            // ClearAsync recreates the file.
            var fileMode = this.appendToFileInsteadOfOverwriting ? FileMode.Append : FileMode.Create;
            this.appendToFileInsteadOfOverwriting = true;

            await using var fs = new FileStream(
                this.pathToLogFile,
                fileMode,
                FileAccess.Write,
                FileShare.Read | FileShare.Write | FileShare.Delete,
                bufferSize: 4096,
                options: FileOptions.Asynchronous);

            await using StreamWriter writer = new(fs) { AutoFlush = true };

            // Each entry takes four lines: the level with the message and exception text, then
            // member, file and line, then the UTC time in round-trip format. A blank line follows
            // because WriteLineAsync adds a newline after the last one. AutoFlush and the disposal
            // of the stream push the text out before the lock is released.
            await writer.WriteLineAsync($"{fullLogText}{Environment.NewLine}{memberName} in {filePath} line {lineNumber}{Environment.NewLine}{DateTime.UtcNow:o}{Environment.NewLine}").NoSync();
        }
        finally
        {
            this.semaphoreSlim.Release();
        }
    }
    /// <summary>
    /// Does the same filtering, formatting and file handling as WriteAsync. It blocks the calling
    /// thread on the shared semaphore and on disk I/O.
    /// </summary>
    public void Write(LogLevel logLevel, string message, Exception? exception = null, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0)
    {
        if (this.LogLevelMinimum > logLevel)
            return;
        var exceptionText = GetExceptionText(exception);

        var fullLogText = $"{logLevel}: {message} {exceptionText}";

        this.semaphoreSlim.Wait();

        try
        {
            var fileMode = this.appendToFileInsteadOfOverwriting ? FileMode.Append : FileMode.Create;
            // As in WriteAsync, only the first write after ClearAsync uses FileMode.Create.
            this.appendToFileInsteadOfOverwriting = true;

            // sharing: allow writers + allow deletion by others
            using var fs = new FileStream(
                this.pathToLogFile,
                fileMode,
                FileAccess.Write,
                FileShare.Read | FileShare.Write | FileShare.Delete);

            using StreamWriter writer = new(fs) { AutoFlush = true };

            writer.WriteLine($"{fullLogText}{Environment.NewLine}{memberName} in {filePath} line {lineNumber}{Environment.NewLine}{DateTime.UtcNow:o}{Environment.NewLine}");
        }
        finally
        {
            this.semaphoreSlim.Release();
        }
    }

    // Trace
    public void Trace(string message, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0)
    {
        Write(LogLevel.Trace, message, null, memberName, filePath, lineNumber);
    }

    // Debug
    public void Debug(string message, Exception? exception = null, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0)
    {
        Write(LogLevel.Debug, message, exception, memberName, filePath, lineNumber);
    }

    // Info
    public void Info(string message, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0)
    {
        Write(LogLevel.Info, message, null, memberName, filePath, lineNumber);
    }

    // Warn
    public void Warn(string message, Exception? exception = null, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0)
    {
        Write(LogLevel.Warn, message, exception, memberName, filePath, lineNumber);
    }

    // Error
    public void Error(string message, Exception? exception = null, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0)
    {
        Write(LogLevel.Error, message, exception, memberName, filePath, lineNumber);
    }

    // Fatal
    public void Fatal(string message, Exception? exception = null, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0)
    {
        Write(LogLevel.Fatal, message, exception, memberName, filePath, lineNumber);
    }

    /// <summary>
    /// Neither takes the semaphore nor checks that the file exists. The viewer starts as a separate
    /// process, and this method returns without waiting for it.
    /// </summary>
    public void OpenLogInDefaultReader()
    {
        OpenLogFile(pathToLogFile);
    }

    private static void OpenLogFile(string filePath)
    {
        try
        {
            var os = Environment.OSVersion;
            // Windows platform IDs start Notepad with the path as its argument. On any other
            // platform the path goes to the shell, which opens it with the default application for
            // that file type.
            if (os.Platform == PlatformID.Win32NT ||
                os.Platform == PlatformID.Win32S ||
                os.Platform == PlatformID.Win32Windows ||
                os.Platform == PlatformID.WinCE)
            {
                // Windows – use Notepad
                Process.Start("notepad.exe", filePath);
            }
            else
            {
                // Linux/macOS – use xdg-open or open
                ProcessStartInfo psi = new()
                {
                    FileName = filePath,
                    UseShellExecute = true
                };
                Process.Start(psi);
            }
        }
        catch (Exception ex)
        {
            // A failure, such as no viewer being found, is written to the console and not
            // rethrown.
            Console.WriteLine("Failed to open log file: " + ex.Message);
        }
    }
    /// <summary>
    /// The logger should not be used after this, since waiting on a disposed SemaphoreSlim throws.
    /// </summary>
    public void Dispose()
    {
        this.semaphoreSlim.Dispose();
    }
}

/// <summary>
/// Writes each entry to every inner log in list order, awaiting each one before the next. An
/// exception from one log ends the call, so the logs after it receive nothing.
/// </summary>
public class CompositeLog : LogBase
{
    private readonly IList<ILog> innerLogs;

    public CompositeLog(IList<ILog> innerLogs)
    {
        this.innerLogs = AssertArg.IsNotNull(innerLogs, nameof(innerLogs));
    }

    public override async Task WriteAsync(LogLevel logLevel, string message, Exception? exception, IDictionary<string, object?> properties, string? memberName = null, string? filePath = null, int lineNumber = 0)
    {
        foreach (var log in this.innerLogs)
        {
            await log.WriteAsync(logLevel, message, exception, properties, memberName, filePath, lineNumber).NoSync();
        }
    }
}
