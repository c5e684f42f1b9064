/*
 * Lets the user replace either of the event's two access keys. The command takes an
 * AccessKeyPosition and asks for confirmation. It then calls the registered-events RPC service
 * inside a busy scope, and on a response writes the returned key into AccessKey1 or AccessKey2 of
 * RegisteredEventVM. Those are the property names the main editor's handler maps to AccessKey1Url
 * and AccessKey2Url notifications.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using Calcium;
using Calcium.Messaging;
using Calcium.Services;
using Calcium.UIModel.Input;
using Calcium.UIModel.Validation;
using Grpc.Core;
using Material.Icons;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;
using Galrobex.Platform.Eventing;
using Galrobex.Platform.Eventing.CollectionMessages;
using Galrobex.Platform.Eventing.EventReceiverModel.HttpEventReceiver;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.SettingsModel;
using Galrobex.Platform.Tooling.CollectionMessages;
using Galrobex.Platform.UI.Controls.Collections;
using Galrobex.Shell;
using Galrobex.Shell.Commanding;
using Galrobex.Shell.Commanding.ToolbarModel;
using Galrobex.Shell.ComponentModel;
using Galrobex.Shell.ComponentModel.Composition;
using Galrobex.Shell.DialogModel;
using Galrobex.Shell.DialogModel.ToastModel;
using Galrobex.Shell.Localizability;
using Galrobex.Shell.UI;
using ProtoBuf.Grpc;
using Galrobex.Platform.Tooling;
using LocalizedResources = Galrobex.Shell.Localizability.LocalizedResources;
using RpcRegisteredEventsService = Galrobex.Platform.Eventing.RpcRegisteredEventsService;

namespace Galrobex.Platform.UI;

public partial class RegisteredEventEditorVM : ValidatingVMBase
{
   private AsyncActionCommand<AccessKeyPosition>? regenerateAccessKeyCommand;

   /// <summary>
   /// The command parameter picks the key to replace, First or Second.
   /// </summary>
   public ICommand RegenerateAccessKeyCommand => 
      regenerateAccessKeyCommand ??= new AsyncActionCommand<AccessKeyPosition>(
         executeFunc: RegenerateAccessKey);

   private async Task RegenerateAccessKey(AccessKeyPosition accessKeyPosition)
   {
      if (Galrobex.Shell.UIEnvironment.DesignTime == true) return;

      // The service is resolved before the question is asked, so resolution happens even when the
      // user cancels.
      var rpcService = await Dependency.Resolve<IRpcServiceResolver>().ResolveAsync<IRegisteredEventsService>(authenticationRequired: true);

      bool continueYesNo = await DialogService.AskOkCancelQuestionAsync(
            ClientResources.AccessKey_Regenerate,
            LocalizedResources.ShellResources.Question_AreYouSure);

      if (continueYesNo == false) return;

      // Failures are shown in a dialog and not rethrown. In that case response stays null, so
      // neither key changes.
      using (BusyTracker.EnterBusy())
      {
         RpcRegisteredEventsService.RegenerateAccessKeyResponse? response = null;

         try
         {
            response = await rpcService.RegenerateAccessKey(
               request: new()
               {
                  RegisteredEventPublicId = RegisteredEventVM.PublicId,
                  AccessKeyPosition = accessKeyPosition
               });
         }
         catch (RpcException rex) when (rex.StatusCode == global::Grpc.Core.StatusCode.PermissionDenied)
         {
            // The filter sends a permission denial here first; any other exception, other
            // RpcExceptions included, goes to the general handler and its communication error
            // message.
            Log.Error(
               "Attempt to regenerate permission resulted in permission denied.",
               rex);
            await Dependency.Resolve<IDialogService>().ShowErrorAsync(LocalizedResources.ShellResources.Permissions_PermissionRequired);
         }
         catch (Exception ex)
         {
            Log.Error(
               "Error regenerating access key.",
               ex);
            await DialogService.ShowErrorAsync(LocalizedResources.ShellResources.Global_ProblemCommunicatingWithServer);
         }

         if (response != null)
         {
            SetAccessKey(accessKeyPosition, response.AccessKey);
         }
      }
   }

   /// <summary>
   /// First writes AccessKey1 and Second writes AccessKey2; any other value throws
   /// ArgumentOutOfRangeException.
   /// </summary>
   private void SetAccessKey(AccessKeyPosition position, Guid accessKeyValue)
   {
      switch (position)
      {
         case AccessKeyPosition.First:
            this.RegisteredEventVM.AccessKey1 = accessKeyValue;
            break;
         case AccessKeyPosition.Second:
            this.RegisteredEventVM.AccessKey2 = accessKeyValue;
            break;
         default:
            throw new ArgumentOutOfRangeException(nameof(position), position, "Unknown AccessKeyPosition value.");
      }
   }

}
