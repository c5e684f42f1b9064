/*
 * Asks the shell, through the messenger, to display this view model, passing itself as the
 * instance to show along with its Id and kind id.
 */
using Calcium.Messaging;
using Calcium.UIModel.Input;
using Galrobex.Shell;
using Galrobex.Shell.UI;

namespace Galrobex.Platform.UI;

public partial class TelemetryVM
{
    private UICommand? showCommand;

    private void Show(object? obj)
    {
        if (UIEnvironment.DesignTime)
        {
            return;
        }

        var req = new ShowViewModelRequest
        {
            CreateViewModel = () => this,
            ViewModelId = Id,
            ViewModelKindId = ViewModelKindId,
        };

        Messenger.PublishOnThreadPool(req);
    }
}
