/*
 * Stand-in for the Calcium framework, which no registry serves; written from the project's callers.
 * The log contract: levels, one WriteAsync that every entry goes through, and level helpers.
 */
using System.Runtime.CompilerServices;

namespace Calcium.Logging
{
	public enum LogLevel
	{
		Verbose,
		Trace,
		Debug,
		Info,
		Information = Info,
		Warn,
		Warning = Warn,
		Error,
		Fatal,
		Critical = Fatal,
		None,
	}

	public interface ILog
	{
		LogLevel MinimumLogLevel { get; set; }

		Task WriteAsync(LogLevel logLevel, string message, Exception? exception, IDictionary<string, object?>? properties,
			[CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0);
	}

	public abstract class LogBase : ILog
	{
		public virtual LogLevel MinimumLogLevel { get; set; } = LogLevel.Debug;

		public abstract Task WriteAsync(LogLevel logLevel, string message, Exception? exception, IDictionary<string, object?>? properties,
			[CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0);
	}
}

namespace Calcium
{
	using Calcium.Logging;

	public static class LogExtensions
	{
		public static bool IsLogEnabledForLevel(this ILog log, LogLevel level) =>
			level != LogLevel.None && level >= log.MinimumLogLevel;

		public static void Log(this ILog log, LogLevel level, string message, Exception? exception = null,
			IDictionary<string, object?>? properties = null, string? memberName = null, string? filePath = null, int lineNumber = 0)
		{
			if (!log.IsLogEnabledForLevel(level))
				return;

			_ = log.WriteAsync(level, message, exception, properties, memberName, filePath, lineNumber);
		}

		public static void Verbose(this ILog log, string message, Exception? exception = null, IDictionary<string, object?>? properties = null,
			[CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0)
			=> log.Log(LogLevel.Verbose, message, exception, properties, memberName, filePath, lineNumber);

		public static void Trace(this ILog log, string message, Exception? exception = null, IDictionary<string, object?>? properties = null,
			[CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0)
			=> log.Log(LogLevel.Trace, message, exception, properties, memberName, filePath, lineNumber);

		public static void Debug(this ILog log, string message, Exception? exception = null, IDictionary<string, object?>? properties = null,
			[CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0)
			=> log.Log(LogLevel.Debug, message, exception, properties, memberName, filePath, lineNumber);

		public static void Info(this ILog log, string message, Exception? exception = null, IDictionary<string, object?>? properties = null,
			[CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0)
			=> log.Log(LogLevel.Info, message, exception, properties, memberName, filePath, lineNumber);

		public static void Warn(this ILog log, string message, Exception? exception = null, IDictionary<string, object?>? properties = null,
			[CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0)
			=> log.Log(LogLevel.Warn, message, exception, properties, memberName, filePath, lineNumber);

		public static void Error(this ILog log, string message, Exception? exception = null, IDictionary<string, object?>? properties = null,
			[CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0)
			=> log.Log(LogLevel.Error, message, exception, properties, memberName, filePath, lineNumber);

		public static void Fatal(this ILog log, string message, Exception? exception = null, IDictionary<string, object?>? properties = null,
			[CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0)
			=> log.Log(LogLevel.Fatal, message, exception, properties, memberName, filePath, lineNumber);

	}

	public static class LogLevelEnabledExtensions
	{
		extension(ILog log)
		{
			public bool TraceEnabled => log.IsLogEnabledForLevel(LogLevel.Trace);
			public bool DebugEnabled => log.IsLogEnabledForLevel(LogLevel.Debug);
			public bool InfoEnabled => log.IsLogEnabledForLevel(LogLevel.Info);
			public bool WarnEnabled => log.IsLogEnabledForLevel(LogLevel.Warn);
			public bool ErrorEnabled => log.IsLogEnabledForLevel(LogLevel.Error);
			public bool FatalEnabled => log.IsLogEnabledForLevel(LogLevel.Fatal);
		}
	}
}

namespace Calcium.Logging.Loggers
{
	/// <summary>Writes entries to the debug output.</summary>
	public class DebugLog : LogBase
	{
		public override Task WriteAsync(LogLevel logLevel, string message, Exception? exception, IDictionary<string, object?>? properties,
			string? memberName = null, string? filePath = null, int lineNumber = 0)
		{
			if (logLevel >= MinimumLogLevel && logLevel != LogLevel.None)
			{
				var location = filePath != null ? $" ({Path.GetFileName(filePath)}:{lineNumber} {memberName})" : string.Empty;
				System.Diagnostics.Debug.WriteLine($"{DateTime.Now:HH:mm:ss.fff} {logLevel}: {message}{location}{(exception != null ? " " + exception : string.Empty)}");
			}

			return Task.CompletedTask;
		}
	}

	/// <summary>Discards every entry.</summary>
	public class NoOpLog : LogBase
	{
		public NoOpLog() => MinimumLogLevel = LogLevel.None;

		public override Task WriteAsync(LogLevel logLevel, string message, Exception? exception, IDictionary<string, object?>? properties,
			string? memberName = null, string? filePath = null, int lineNumber = 0) => Task.CompletedTask;
	}
}
