/*
 * An entity that the server delivers in a named collection, identified by its key.
 */
using Galrobex.ComponentModel;

namespace Galrobex.Platform.EntityModel.DeliveryModel;

public interface IEntity<out TKey> : IIdProvider<TKey>
{
}
