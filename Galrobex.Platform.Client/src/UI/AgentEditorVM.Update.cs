/*
 * Sends an update that carries only the agent fields that changed. UpdateAsync compares AgentVM's
 * initial and current state; each difference sets one SpaceAgentPropertyFlags bit and copies the
 * new value into the request, and the combined flags go out with it. A successful reply shows a
 * toast. A name collision also adds a username error to the agent, while permission and other
 * failures show an error dialog.
 */
using Calcium;
using Galrobex.Platform.AgentsModel;
using Galrobex.Platform.AgentsModel.RpcAgentService;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.RpcServices;
using Galrobex.Shell.DialogModel.ToastModel;
using Galrobex.Shell.Localizability;
using ProtoBuf.Grpc;
using System;
using System.Threading.Tasks;
using LocalizedResources = Galrobex.Shell.Localizability.LocalizedResources;

namespace Galrobex.Platform.UI
{
    partial class AgentEditorVM
    {


        private async Task UpdateAsync()
        {
            //Reliability - SpacePublicId and AgentPublicId must be set...
            var updateSpaceRequest = new UpdateSpaceAgentRequest
            {
                SpacePublicId = spaceIdentifier.PublicId,
                AgentPublicId = agentVM.UserPublicId
            };

            var startingState = AgentVM.GetInitialState();
            var currentState = AgentVM.GetCurrentState();

            // Starts empty; when nothing differs, the request is still sent with Flags set to
            // None.
            var spaceAgentPropertyFlags = SpaceAgentPropertyFlags.None;

            if (startingState.Username != currentState.Username)
            {
                spaceAgentPropertyFlags |= SpaceAgentPropertyFlags.Username;
                updateSpaceRequest.Username = currentState.Username;
            }

            {

                // The model is compared against the current selection, not against the agent's
                // current state.
                var currentModelPublicId = selectedModel?.LanguageModelPublicId;

                var originalHttpModelPublicId = startingState.HttpModel?.LanguageModelPublicId;
                var originalFileModelPublicId = startingState.FileModel?.LanguageModelPublicId;

                // The model is flagged when an original HTTP or file model id is set, is not
                // empty, and differs from the selection, or when neither original id exists. For
                // example, original HTTP model A with A still selected is not flagged, while A
                // with B selected is.
                if ((originalHttpModelPublicId.HasValue && originalHttpModelPublicId != Guid.Empty && originalHttpModelPublicId != currentModelPublicId)
                    || (originalFileModelPublicId.HasValue && originalFileModelPublicId != Guid.Empty && originalFileModelPublicId != currentModelPublicId)
                    || (!originalHttpModelPublicId.HasValue && !originalFileModelPublicId.HasValue))
                {
                    spaceAgentPropertyFlags |= SpaceAgentPropertyFlags.ModelPublicId;
                    updateSpaceRequest.ModelPublicId = currentModelPublicId;
                }
            }

            if (startingState.Persona != currentState.Persona)
            {
                spaceAgentPropertyFlags |= SpaceAgentPropertyFlags.Persona;
                updateSpaceRequest.Persona = currentState.Persona;
            }

            if (startingState.Instructions != currentState.Instructions)
            {
                spaceAgentPropertyFlags |= SpaceAgentPropertyFlags.Instructions;
                updateSpaceRequest.Instructions = currentState.Instructions;
            }

            //Precision - This is fine for our purposes.
            if (System.Math.Abs(startingState.TemperatureFloat - currentState.TemperatureFloat) > 0.000001f)
            {
                spaceAgentPropertyFlags |= SpaceAgentPropertyFlags.TemperatureFloatBetween0And1Inclusive;
                updateSpaceRequest.TemperatureFloatBetween0And1Inclusive = currentState.TemperatureFloat;
            }

            {
                var currentSpaceCompetencyProfileMessage = currentState.SpaceCompetencyProfile;

                // Both the summary and the override setting are compared, and a profile that is
                // null on either side compares as null.
                if (startingState.SpaceCompetencyProfile?.Summary != currentSpaceCompetencyProfileMessage?.Summary ||
                    startingState.SpaceCompetencyProfile?.OverridesGlobalProfile != currentSpaceCompetencyProfileMessage?.OverridesGlobalProfile)
                {
                    spaceAgentPropertyFlags |= SpaceAgentPropertyFlags.SpaceCompetencyProfile;
                    var summary = currentSpaceCompetencyProfileMessage?.Summary;

                    // The flag is set even when the new summary is blank, but the profile is
                    // filled only for a non-blank summary, which is trimmed, so "  Sales  " is
                    // sent as "Sales".
                    if (string.IsNullOrWhiteSpace(summary) == false)
                    {
                        summary = summary.Trim();

                        updateSpaceRequest.SpaceCompetencyProfile = new Platform.AgentsModel.SpaceCompetencyProfileMessage
                        {
                            OverridesGlobalProfile = currentSpaceCompetencyProfileMessage?.OverridesGlobalProfile ?? default,
                            Summary = summary
                        };
                    }
                }
            }

            updateSpaceRequest.Flags = spaceAgentPropertyFlags;

            var rpcAgentService = await Dependency.Resolve<IRpcServiceResolver>().ResolveAsync<IAgentService>();
            UpdateSpaceAgentResponse? response = null;

            try
            {
                response = await rpcAgentService.UpdateSpaceAgent(updateSpaceRequest);
                // Set only when UpdateSpaceAgent returns without throwing.
                agentVM.Saved = true; //No matter what, it is saved.
            }
            catch (Grpc.Core.RpcException rpcEx) when (rpcEx.StatusCode == Grpc.Core.StatusCode.AlreadyExists)
            {
                Log.Error("Agent name collision.", rpcEx);
                await Dependency.Resolve<Calcium.Services.IDialogService>().ShowErrorAsync(ClientResources.Global_AlreadyExists);

                // Marks the username as taken on the agent so the field shows the collision along
                // with the dialog.
                agentVM.AddUsernameAlreadyExistsError();
            }
            catch (Grpc.Core.RpcException rpcEx) when (rpcEx.StatusCode == Grpc.Core.StatusCode.PermissionDenied)
            {
                Log.Error("Attempt to save an agent resulted in permission denied.", rpcEx);
                await Dependency.Resolve<Calcium.Services.IDialogService>().ShowErrorAsync(LocalizedResources.ShellResources.Permissions_PermissionRequired);
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while attempting to save an agent.", ex);
                await Dependency.Resolve<Calcium.Services.IDialogService>().ShowErrorAsync(LocalizedResources.ShellResources.Global_ProblemCommunicatingWithServer);
            }

            // The response is null after any caught failure, so the toast appears only for a
            // completed update.
            if (response != null)
            {
                await DialogService.ShowToastAsync(ToastType.Success, ClientResources.Global_ItemUpdatedSuccessfully);
            }
        }
    }
}
