/*
 * Which properties of a space agent an update request changes.
 */
namespace Galrobex.Platform.AgentsModel.RpcAgentService;

[Flags]
public enum SpaceAgentPropertyFlags
{
	None = 0,
	Username = 1,
	ModelPublicId = 2,
	Persona = 4,
	Instructions = 8,
	TemperatureFloatBetween0And1Inclusive = 16,
	SpaceCompetencyProfile = 32,
}
