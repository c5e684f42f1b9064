/*
 * The services that start with the client, in a fixed order, each initialized once at start.
 */
using Calcium.ComponentModel;
using Calcium.InversionOfControl;

namespace Galrobex.Platform.ApplicationModel;

[DefaultType(typeof(RegisteredServicesCollection), Singleton = true)]
public interface IRegisteredServicesCollection : IReadOnlyList<object>, ISupportInitialization
{
}
