/*
 * Swaps the root content in answer to four messenger messages. A server connection chooses between
 * setup and space selection. Finishing setup or signing in returns to the space selector, and
 * choosing a space opens a fresh workspace. The disregardSpaceChangedMessage flag, shared with the
 * population code, stops space messages from replacing the setup screen.
 */
using Calcium;
using Calcium.Messaging;
using Galrobex.Platform;
using Galrobex.Platform.IdentityManagement.Authentication;
using Galrobex.Platform.ServerConnectivity;
using System;
using System.Threading.Tasks;

namespace Galrobex.Platform.UI
{
    public partial class RootVM : 
        IMessageSubscriber<SpaceSelectionChangedMessage>
        , IMessageSubscriber<SetupCompleteMessage>
        , IMessageSubscriber<IConnectivityService.ConnectedToServerMessage>
        , IMessageSubscriber<UserAuthenticationMessage>
    {
        Task IMessageSubscriber<UserAuthenticationMessage>.ReceiveMessageAsync(
            UserAuthenticationMessage message)
        {
            // Exceptions become a faulted task instead of being thrown, so the messenger sees the
            // failure through the returned task.
            try
            {
                var isLoggedIn = message.UserIsAuthenticated;
                disregardSpaceChangedMessage = false;
                // Only an open workspace is replaced; a connection or setup screen stays as it is.
                if (ContentVM is MainContentVM)
                    ContentVM = Dependency.Resolve<SpaceSelectorVM>();
            }
            catch (Exception ex)
            {
                return Task.FromException(ex);
            }
            return Task.CompletedTask;
        }

        Task IMessageSubscriber<IConnectivityService.ConnectedToServerMessage>
            .ReceiveMessageAsync(IConnectivityService.ConnectedToServerMessage message)
        {
            return SelectContentVMAsync();
        }

        Task IMessageSubscriber<SetupCompleteMessage>.ReceiveMessageAsync(SetupCompleteMessage message)
        {
            try
            {
                disregardSpaceChangedMessage = false;
                // refresh the Space Selection dialog's possible selections
                if (ContentVM is not null && ContentVM is SetupVM)
                    ContentVM = Dependency.Resolve<SpaceSelectorVM>();
            }
            catch (Exception ex)
            {
                return Task.FromException(ex);
            }
            return Task.CompletedTask;
        }

        Task IMessageSubscriber<SpaceSelectionChangedMessage>.ReceiveMessageAsync(SpaceSelectionChangedMessage message)
        {
            // The flag is set while setup is chosen, so a space change cannot push the setup
            // screen aside.
            if (disregardSpaceChangedMessage)
                return Task.CompletedTask;
            if (!message.SpacePublicId.HasValue || message.SpacePublicId.Value == Guid.Empty)
            {
                // Null or Guid.Empty means no space is selected; the selector is resolved only
                // when it is not already the content.
                if (contentVM is not SpaceSelectorVM)
                    ContentVM = Dependency.Resolve<SpaceSelectorVM>();
            }
            else
            {
                // Any real id builds a new MainContentVM, even when that space is already open.
                var mainContentVM = new MainContentVM();
                ContentVM = mainContentVM;
            }
            return Task.CompletedTask;
        }
    }
}
