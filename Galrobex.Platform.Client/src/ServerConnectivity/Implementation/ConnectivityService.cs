/*
 * Holds the client's server-reachable flag and publishes a ConnectedToServerMessage through the
 * messenger whenever the flag goes from false to true; repeated assignments and assignments of
 * false publish nothing.
 */
using Galrobex.Platform.ComponentModel;

namespace Galrobex.Platform.ServerConnectivity.Implementation;

internal class ConnectivityService : ServiceBase, IConnectivityService
{
    private bool connected = false;
    private readonly object connectedLock = new();

    public bool Connected
    {
        get => this.connected;
        set
        {
            bool needsPublish = false;

            lock (this.connectedLock)
            {
                if (this.connected == value)
                {
                    return;
                }
                else
                {
                    this.connected = value;
                    if (this.connected)
                    {
                        needsPublish = true;
                    }
                }
            }

            // Publishing happens after the lock is released, so the lock covers only the
            // compare-and-set and message handlers run outside it.
            if (needsPublish)
            {
                this.Messenger.PublishAsync(new IConnectivityService.ConnectedToServerMessage(), false, null);
            }
        }
    }
}
