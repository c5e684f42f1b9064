/*
 * An entity that the server delivers in a named collection, identified by its key.
 */
namespace Galrobex.Platform.EntityModel.DeliveryModel;

public interface IEntity<out TKey>
{
    TKey Id { get; }
}
