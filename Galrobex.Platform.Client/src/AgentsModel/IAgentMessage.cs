/*
 * An agent delivered in a collection, whether placed in a space or held by an organization.
 */
using Galrobex.Platform.EntityModel.DeliveryModel;

namespace Galrobex.Platform.AgentsModel;

public interface IAgentMessage : IEntity<Guid>
{
}
