/*
 * Opens an editor for a new space agent. AddCommand has no enable condition, and at design time it
 * does nothing. Each run picks a fresh request id and publishes a show request on the thread pool.
 * The request's factory builds a default agent message, wraps it in an unsaved SpaceAgentVM inside
 * an AgentEditorVM, and records the editor's Id against the request id in editorIdLookup.
 */
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.UIModel.Input;
using DialogHostAvalonia;
using Grpc.Core;
using Material.Icons;
using Galrobex.Platform.AgentsModel;
using Galrobex.Platform.AgentsModel.RpcAgentService;
using Galrobex.Platform.EntityModel;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.RpcServices;
using Galrobex.Shell.DialogModel;
using Galrobex.Shell.DialogModel.ToastModel;
using Galrobex.Shell.Localizability;
using Galrobex.Validation;
using ReactiveUI;
using Galrobex.Shell;

namespace Galrobex.Platform.UI;

partial class AgentsVM
{
    public AsyncUICommand AddCommand => addCommand ??=
        new AsyncUICommand(AddOperation) { IconCharacter = MaterialIconKind.Add.ToString() };

    private async Task AddOperation(object obj)
    {
        if (UIEnvironment.DesignTime) return;

        var id = Guid.NewGuid();
        var showVM = new ShowViewModelRequest
        {
            CreateViewModel = () =>
            {
                // The new agent starts with an empty PublicId, empty text, zero temperature and a
                // generated NewAgent name, with a placeholder competency summary.
                var message = new SpaceAgentMessage
                {
                    PublicId = Guid.Empty,
                    Persona = string.Empty,
                    Instructions = string.Empty,
                    TemperatureFloat = 0,
                    Username = EntityNameGenerator.GenerateUsingDateTime("NewAgent"),
                    CompetencyProfile = new CompetencyProfileMessage
                    {
                        Summary = "Pretty good at doing agentic things."
                    },
                    SpaceCompetencyProfile = new SpaceCompetencyProfileMessage
                    {
                        OverridesGlobalProfile = false,
                        Summary = string.Empty
                    }
                };

                var agentVM = new AgentEditorVM(Dependency.Resolve<ISpaceIdentifier>())
                {
                    AgentVM = new SpaceAgentVM(message)
                    {
                        Saved = false
                    }
                };


                // The factory runs when the request is handled, not when it is published, so this
                // lookup entry appears only once the editor is built.
                editorIdLookup[id] = agentVM.Id;
                return agentVM;
            },
            ViewModelId = id,
            ViewModelKindId = SpaceAgentVM.ViewModelKindId
        };

        Messenger.PublishOnThreadPool(showVM);
    }
}
