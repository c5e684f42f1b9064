/*
 * A competency profile of an agent, whether its own or the one it has in a space.
 */
namespace Galrobex.Platform.AgentsModel;

public interface ICompetencyProfile
{
}
