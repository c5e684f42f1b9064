/*
 * Saves the edited agent. SaveCommand runs SaveAsync, which validates the editor and the agent,
 * requires a username and a selected model, and then, inside a busy scope, routes agents already
 * marked Saved to UpdateAsync and new ones to InsertAsync. InsertAsync sends an
 * AddAgentToSpaceRequest through the gRPC agent service. On success it publishes
 * SpaceAgentSavedEvent, which pairs the local Id with the id the server returned, and then
 * refreshes the title and shows a success toast; failures are logged and shown as error dialogs.
 */
using Calcium;
using Galrobex.Platform.AgentsModel.RpcAgentService;
using Galrobex.Platform.EntityModel.Entities;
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
        /// <summary>
        /// The save command.
        /// </summary>
        public Calcium.UIModel.Input.AsyncUICommand SaveCommand => saveCommand ??= new Calcium.UIModel.Input.AsyncUICommand(SaveAsync, IsSaveEnabledAsync) { TextFunc = _ => Task.FromResult(LocalizedResources.ShellResources.Global_Save) };

        /// <summary>
        /// Only the editor's own errors disable the command; errors on the agent are caught later
        /// by SaveAsync.
        /// </summary>
        private Task<bool> IsSaveEnabledAsync(object? arg)
        {
            return Task.FromResult(DataErrorNotifier.HasErrors == false);
        }

        private async Task SaveAsync(object? arg)
        {
            // Both validators run before any check, so stale or unvalidated fields cannot let a
            // save through.
            await DataErrorNotifier.ValidateAllAsync();
            await AgentVM.DataErrorNotifier.ValidateAllAsync();

            if (DataErrorNotifier.HasErrors) { return; }
            if (AgentVM.DataErrorNotifier.HasErrors) { return; }

            // A blank or whitespace username stops the save without a message.
            if (string.IsNullOrWhiteSpace(AgentVM.Username)) { return; }

            if (selectedModel == null) { return; }

            // Disposed when SaveAsync ends, so the busy state lasts through the server call and
            // any dialog.
            using var busyDisposable = BusyTracker.EnterBusy();

            // Saved switches this agent from insert to update; InsertAsync sets it after a
            // successful add.
            if (agentVM.Saved)
            {
                await UpdateAsync();
            }
            else
            {
                await InsertAsync(selectedModel.LanguageModelPublicId);
            }
        }

        private async Task InsertAsync(Guid selectedLanguageModelPublicId)
        {
            // A new agent always gets a space competency profile that does not override the global
            // one, and a null summary is sent as an empty string.
            var addRequest = new AddAgentToSpaceRequest
            {
                AgentUsername = agentVM.Username,
                Persona = agentVM.Persona,
                Instructions = agentVM.Instructions,
                TemperatureFloatBetween0And1Inclusive = agentVM.TemperatureFloatBetween0And1Inclusive,
                ModelPublicId = selectedLanguageModelPublicId,
                SpacePublicId = spaceIdentifier.PublicId,
                SpaceCompetencyProfile = new Galrobex.Platform.AgentsModel.SpaceCompetencyProfileMessage
                {
                    OverridesGlobalProfile = false,
                    Summary = agentVM.CompetencySummary ?? string.Empty
                }
            };

            var rpcAgentService = await Dependency.Resolve<IRpcServiceResolver>().ResolveAsync<IAgentService>();
            // Stays null whenever the call throws, and that null skips the success steps below.
            AddAgentToSpaceResponse? response = null;

            try
            {
                response = await rpcAgentService.AddAgentToSpace(addRequest);
                // Set only when AddAgentToSpace returns without throwing, so a later save goes to
                // UpdateAsync.
                agentVM.Saved = true;
            }
            catch (Grpc.Core.RpcException rpcEx) when (rpcEx.StatusCode == Grpc.Core.StatusCode.AlreadyExists)
            {
                Log.Error("Attempt to create an agent with the same name.", rpcEx);

                await Dependency.Resolve<Calcium.Services.IDialogService>().ShowErrorAsync(ClientResources.Global_AlreadyExists);
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while attempting to save an agent.", ex);
                await Dependency.Resolve<Calcium.Services.IDialogService>().ShowErrorAsync(LocalizedResources.ShellResources.Global_ProblemCommunicatingWithServer);
            }

            // Reached with a response only after a successful add; error paths have already shown
            // their dialog.
            if (response != null)
            {
                var agentMessage = response.SpaceAgent;

                await Messenger.PublishAsync(new SpaceAgentSavedEvent
                {
                    SavedId = agentMessage.Id,
                    UnsavedId = agentVM.Id
                });
                // Later saves of this editor update the agent under the id the server gave it.
                agentVM.Memento.PublicId = agentMessage.PublicId;

                SetTitle();

                await DialogService.ShowToastAsync(ToastType.Success, ClientResources.Global_ItemSavedSuccessfully);
            }
        }
    }
}
