/*
 * Converts log levels between Calcium and Microsoft.Extensions.Logging, one named level at a time.
 * Any value outside the listed cases throws ArgumentOutOfRangeException rather than being clamped
 * to a nearby level.
 */
using Calcium.Logging;

namespace Galrobex.Platform.Logging.MicrosoftLogging;

public static class LogLevelExtensions
{
	public static Microsoft.Extensions.Logging.LogLevel ToMicrosoftLogLevel(this LogLevel calciumLogLevel)
	{
		switch(calciumLogLevel)
		{
			// Verbose and Trace both map to Trace, so Verbose does not survive a round trip: it
			// becomes Trace and comes back as Trace.
			case LogLevel.Verbose:
				return Microsoft.Extensions.Logging.LogLevel.Trace; // Calcium "Verbose" is more verbose than "Trace" in MS

			case LogLevel.Trace:
				return Microsoft.Extensions.Logging.LogLevel.Trace;

			case LogLevel.Debug:
				return Microsoft.Extensions.Logging.LogLevel.Debug;

			case LogLevel.Information:
				return Microsoft.Extensions.Logging.LogLevel.Information;

			case LogLevel.Warning:
				return Microsoft.Extensions.Logging.LogLevel.Warning;

			case LogLevel.Error:
				return Microsoft.Extensions.Logging.LogLevel.Error;

			case LogLevel.Critical:
				return Microsoft.Extensions.Logging.LogLevel.Critical;

			case LogLevel.None:
				return Microsoft.Extensions.Logging.LogLevel.None;

			default:
				throw new ArgumentOutOfRangeException(nameof(calciumLogLevel), calciumLogLevel, "Invalid Calcium LogLevel");
		}
	}

	/// <summary>
	/// This never returns Verbose, because no Microsoft level maps to it.
	/// </summary>
	public static LogLevel ToCalciumLogLevel(this Microsoft.Extensions.Logging.LogLevel microsoftLogLevel)
	{
		// Every named Microsoft level has a Calcium counterpart, so only integer values cast
		// outside the enum reach the default branch.
		switch(microsoftLogLevel)
		{
			case Microsoft.Extensions.Logging.LogLevel.Trace:
				return LogLevel.Trace;

			case Microsoft.Extensions.Logging.LogLevel.Debug:
				return LogLevel.Debug;

			case Microsoft.Extensions.Logging.LogLevel.Information:
				return LogLevel.Information;

			case Microsoft.Extensions.Logging.LogLevel.Warning:
				return LogLevel.Warning;

			case Microsoft.Extensions.Logging.LogLevel.Error:
				return LogLevel.Error;

			case Microsoft.Extensions.Logging.LogLevel.Critical:
				return LogLevel.Critical;

			case Microsoft.Extensions.Logging.LogLevel.None:
				return LogLevel.None;

			default:
				throw new ArgumentOutOfRangeException(nameof(microsoftLogLevel), microsoftLogLevel, "Invalid Microsoft LogLevel");
		}
	}
}
