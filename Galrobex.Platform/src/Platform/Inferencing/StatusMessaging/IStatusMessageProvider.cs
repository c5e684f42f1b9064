/*
 * Asynchronous provider that returns a read-only list of status messages from StatusProviderArgs;
 * messages can also be queued through AddToQueue.
 */
using Galrobex.Platform.ComponentModel;

namespace Galrobex.Platform.Inferencing.StatusMessaging;

public interface IStatusMessageProvider : IAsyncProvider<StatusProviderArgs, IReadOnlyList<StatusMessage>>
{
    void AddToQueue(StatusMessage message);

}
