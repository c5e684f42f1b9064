/*
 * Declares the connectivity flag and the message type that announces a new connection.
 */
namespace Galrobex.Platform.ServerConnectivity;

internal interface IConnectivityService
{
    public class ConnectedToServerMessage;

    public bool Connected { get; set; }
}
