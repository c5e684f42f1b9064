/*
 * Exposes a static Log that returns the NoOpLog created in a private static field. Nothing in the
 * class replaces it, so every caller shares that one instance.
 */
using Calcium.Logging;
using Calcium.Logging.Loggers;
using Microsoft.Extensions.Logging;
using LogLevel = Calcium.Logging.LogLevel;

namespace Galrobex.Platform;
/// <summary>
/// To log a lot of stuff, making it "verbose" is reasonable, but if a pass is taking a lot desires to observe progress, there is
/// not a way to just see the progress of the one without clogging everything else. So, this class is a way to log messages that
/// are only visible during development.
/// </summary>
internal class LogForDevelopmentOnly
{
    internal static ILog Log => log;

    private static ILog log = new NoOpLog();

    private static int hostCounter = 0;
}
