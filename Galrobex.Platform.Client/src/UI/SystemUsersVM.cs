/*
 * View model for the users screen, built like the settings screen. Its show command publishes a
 * request to display this same instance. The view's attach event calls OnViewShown, which runs
 * Populate only when shownGate.IsOpen() returns true and only outside the designer, where the
 * constructor has already populated.
 */
using Calcium.Messaging;
using Calcium.UIModel.Input;
using Material.Icons;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.SystemModel;
using Galrobex.Platform.SystemModel.RpcMessages;
using Galrobex.Shell;
using Galrobex.Shell.UI;
using Galrobex.Threading;

namespace Galrobex.Platform.UI
{
    public class SystemUsersVM : VMBase
    {
        /// <summary>
        /// Kind id sent in ShowViewModelRequest, distinct from the settings screen's.
        /// </summary>
        public static readonly Guid ViewModelKindId = Guid.Parse("90ab2b00-49db-4796-9414-6f34b0a89b51");
        private UICommand showCommand;
        private readonly OneTimeGate shownGate = new OneTimeGate();
        
        public SystemUsersVM() : base(() => ClientResources.SystemUsers_Title)
        {
            if (UIEnvironment.DesignTime)
            {
                Populate();
            }
        }

        public void OnViewShown()
        {
            if (shownGate.IsOpen() == false)
            {
                return;
            }

            if (UIEnvironment.DesignTime)
            {
                return;
            }

            Populate();
        }


        private void Populate()
        {
        }

        public UICommand ShowCommand =>
            showCommand ??= new UICommand(Show)
            {
                IconCharacterFunc = _ => MaterialIconKind.Cog.ToString()
            };

        /// <summary>
        /// Publishes a request whose CreateViewModel returns this instance, so the existing view
        /// model is shown, with Id and ViewModelKindId identifying it. Does nothing in the
        /// designer.
        /// </summary>
        private void Show(object obj)
        {
            if (UIEnvironment.DesignTime)
            {
                return;
            }

            ShowViewModelRequest request = new ShowViewModelRequest
            {
                CreateViewModel = () => this,
                ViewModelId = Id, 
                ViewModelKindId = ViewModelKindId
            };

            Messenger.PublishOnThreadPool(request);
        }

    }
}
