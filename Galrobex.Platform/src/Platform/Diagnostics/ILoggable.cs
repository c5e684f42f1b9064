/*
 * An object that describes itself for the log, with as much text as the level allows.
 */
namespace Galrobex.Platform.Diagnostics;

public interface ILoggable
{
    string GetLogRepresentation(Calcium.Logging.LogLevel logLevel);
}
