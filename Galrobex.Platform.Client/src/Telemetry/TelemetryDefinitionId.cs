/*
 * Short-backed ids of telemetry event definitions, numbered from 1.
 */
namespace Galrobex.Platform.Telemetry;

public enum TelemetryDefinitionId : short
{
	HumanCreated = 1,
	ConsoleDownloadBegin = 2,
	ConsoleConnected = 3,
	UserRegistrationCommenced = 4,
}
