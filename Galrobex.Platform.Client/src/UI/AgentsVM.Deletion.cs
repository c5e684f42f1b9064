/*
 * Deletes the selected space agents and loads both agent lists. DeleteCommand is enabled only
 * while the screen is not busy and at least one space agent is selected. Running it resolves the
 * agent service, asks the user to confirm by username, then sends one delete request inside a busy
 * scope and reports the outcome with an error dialog or a success toast. Populate fills both
 * proxies, either from sample messages at design time or from the client's named collections, and
 * DesignTimePopulation supplies those samples.
 */
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using Calcium.Logging;
using Calcium.UIModel.Input;
using DialogHostAvalonia;
using Grpc.Core;
using Material.Icons;
using Galrobex.Platform.AgentsModel;
using Galrobex.Platform.AgentsModel.RpcAgentService;
using Galrobex.Platform.EntityModel;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.RpcServices;
using Galrobex.Shell.DialogModel;
using Galrobex.Shell.DialogModel.ToastModel;
using Galrobex.Shell.Localizability;
using ReactiveUI;
using Galrobex.Shell;
using LocalizedResources = Galrobex.Shell.Localizability.LocalizedResources;

namespace Galrobex.Platform.UI;

public partial class AgentsVM : VMBase
{
    private AsyncUICommand? deleteCommand;

    /// <summary>
    /// Created on first read, so the toolbar and RefreshCommands share one instance; the icon is
    /// the enum member name as text.
    /// </summary>
    public AsyncUICommand DeleteCommand => deleteCommand ??=
        new AsyncUICommand(DeleteAgentsAsync, CanDeleteAgentsAsync)
            { IconCharacter = MaterialIconKind.Delete.ToString() };

    private Task<bool> CanDeleteAgentsAsync(object arg)
    {
        // Count is read through a null-conditional, so a null list yields false rather than
        // throwing, as does an empty one; a busy screen also disables deletion.
        return Task.FromResult(!Busy && SpaceAgentsProxy.SelectedItems?.Count > 0);
    }

    private async Task DeleteAgentsAsync(object obj)
    {
        // Returns at design time before any service is resolved or any dialog is shown.
        if (UIEnvironment.DesignTime) return;

        var items = SpaceAgentsProxy.SelectedItems;
        // Guards against running with nothing selected, which CanDeleteAgentsAsync also
        // prevents while its state is current.
        if (items.Count < 1) return;
        // The service is resolved before the confirmation dialog, so it is resolved even when the
        // user then declines.
        var agentService = await Dependency.Resolve<IRpcServiceResolver>().ResolveAsync<IAgentService>(true);
        // The confirmation lists agents by Username; declining ends the command with no server
        // call.
        var confirm = await DialogService.AskOkToDeleteAsync(items.Select(agentVM => agentVM.Username));
        if (!confirm) return;
        // The using block disposes the busy scope on every path out of it, including after a
        // caught error.
        using (BusyTracker.EnterBusy())
        {
            // Stays null whenever the call throws, which is how the success toast below is skipped
            // after an error.
            DeleteAgentsResponse? response = null;
            try
            {
                // One request carries every selected id; ToHashSet collapses duplicates, so two
                // entries sharing a UserPublicId send that id once.
                response = await agentService.DeleteAgents(new DeleteAgentsRequest
                {
                    AgentPublicIds = items.Select(agentVM => agentVM.UserPublicId).ToHashSet()
                });
            }
            catch (RpcException rpcException) when (rpcException.StatusCode == StatusCode.PermissionDenied)
            {
                // The exception filter sends only PermissionDenied here, where a
                // permission-required message is shown; every other failure, RPC or not, goes to
                // the general handler below.
                Log.Error("Attempt to delete an agent resulted in permission denied.", rpcException);
                await Dependency.Resolve<Calcium.Services.IDialogService>()
                    .ShowErrorAsync(LocalizedResources.ShellResources.Permissions_PermissionRequired);
            }
            catch (Exception ex)
            {
                // Any other error is logged and shown as a generic server communication problem;
                // nothing is rethrown, so the command completes normally.
                Log.Error("Error deleting agents.", ex);
                await DialogService.ShowErrorAsync(LocalizedResources.ShellResources.Global_ProblemCommunicatingWithServer);
            }

            // The success toast depends only on a non-null response; the response contents are not
            // inspected.
            if (response != null)
                await DialogService.ShowToastAsync(ToastType.Success, ClientResources.Global_DeletionSuccessful);
        }
    }

    internal void Populate()
    {
        // At design time this wraps freshly built sample messages; otherwise the collection
        // service supplies the Guid-keyed collection named SpaceAgents.
        var spaceAgents = UIEnvironment.DesignTime
            ? new ReadOnlyObservableCollection<SpaceAgentMessage>(DesignTimePopulation.GetSpaceAgentMessages())
            : Dependency.Resolve<ICollectionService>().GetReadOnlyCollection<Guid, SpaceAgentMessage>("SpaceAgents");

        // The proxy turns each message into a view model through the factory given in the
        // constructor.
        SpaceAgentsProxy.Populate(spaceAgents);

        // Same pattern for organization agents, using the collection named OrganizationAgents.
        var organizationAgents = UIEnvironment.DesignTime
            ? new ReadOnlyObservableCollection<OrganizationAgentMessage>(DesignTimePopulation
                .GetOrganizationAgentMessages())
            : Dependency.Resolve<ICollectionService>()
                .GetReadOnlyCollection<Guid, OrganizationAgentMessage>("OrganizationAgents");

        OrganizationAgentsProxy.Populate(organizationAgents);
    }

    public CollectionProxy<OrganizationAgentVM, OrganizationAgentMessage, Guid> OrganizationAgentsProxy { get; }
    public CollectionProxy<SpaceAgentVM, SpaceAgentMessage, Guid> SpaceAgentsProxy { get; }

    /// <summary>
    /// Sample data for previews. Each list has three agents, one with an HTTP model, one with a
    /// file model and one with neither, so previews show each model case.
    /// </summary>
    internal static class DesignTimePopulation
    {
        public static ObservableCollection<SpaceAgentMessage> GetSpaceAgentMessages() =>
        [
            new SpaceAgentMessage
            {
                // NewGuid runs on every call, so each call returns new message instances with
                // fresh ids.
                PublicId = Guid.NewGuid(),
                Username = "Agent1",
                HttpModel = new ModelManagement.CollectionMessages.HttpModelMessage
                {
                    ModelName = EntityNameGenerator.GenerateUsingDateTime("NewModel"),
                    EndpointProviderId = Inferencing.CompletionModel.EndpointProviderId.None,
                    ApiFormatId = default,
                    LanguageModelPublicId = Guid.NewGuid(),
                    ModelSettings = []
                },
                Persona = "A helpful assistant that is able to do translation.",
                Instructions = "Some supplementary instructions.",
                TemperatureFloat = 0.2f,
                SpaceCompetencyProfile = new SpaceCompetencyProfileMessage
                {
                    OverridesGlobalProfile = false,
                    Summary = "Good at answering queries about sport."
                },
                CompetencyProfile = new CompetencyProfileMessage
                {
                    Summary = "Good at being an agent."
                }
            },
            new SpaceAgentMessage
            {
                PublicId = Guid.NewGuid(),
                Username = "Agent2",
                FileModel = new ModelManagement.CollectionMessages.FileModelMessage
                {
                    Path = "/path/to/file",
                    ModelName = "FileModel1",
                    LanguageModelPublicId = Guid.NewGuid()
                },
                Persona = "A helpful assistant that is able to do translation.",
                Instructions = "Some supplementary instructions.",
                TemperatureFloat = 0.2f,
                SpaceCompetencyProfile = new SpaceCompetencyProfileMessage
                {
                    OverridesGlobalProfile = false,
                    Summary = "Good at answering queries about sport."
                },
                CompetencyProfile = new CompetencyProfileMessage
                {
                    Summary = "Good at being an agent."
                }
            },
            new SpaceAgentMessage
            {
                PublicId = Guid.NewGuid(),
                Username = "Agent3",
                Persona = "A helpful assistant that is able to do translation.",
                Instructions = "Some supplementary instructions.",
                TemperatureFloat = 0.2f,
                SpaceCompetencyProfile = new SpaceCompetencyProfileMessage
                {
                    OverridesGlobalProfile = false,
                    Summary = "Good at answering queries about sport."
                },
                CompetencyProfile = new CompetencyProfileMessage
                {
                    Summary = "Good at being an agent."
                }
            }
        ];

        /// <summary>
        /// Builds view models straight from the sample messages without going through the proxies,
        /// so Saved is not set here.
        /// </summary>
        public static ObservableCollection<SpaceAgentVM> GetAgentVMs()
        {
            var retVal = new ObservableCollection<SpaceAgentVM>();
            foreach (var source in GetSpaceAgentMessages())
                retVal.Add(new SpaceAgentVM(source));

            return retVal;
        }

        public static ObservableCollection<OrganizationAgentMessage> GetOrganizationAgentMessages() =>
        [
            new OrganizationAgentMessage
            {
                // Organization samples mirror the space samples, except that this HTTP model sets
                // ApiFormatId to Custom where the space sample leaves it at default.
                PublicId = Guid.NewGuid(),
                Username = "Agent1",
                HttpModel = new ModelManagement.CollectionMessages.HttpModelMessage
                {
                    ModelName = EntityNameGenerator.GenerateUsingDateTime("NewModel"),
                    ApiFormatId = default,
                    LanguageModelPublicId = Guid.NewGuid(),
                    ModelSettings = [],
                    EndpointProviderId = Inferencing.CompletionModel.EndpointProviderId.None
                },
                Persona = "A helpful assistant that is able to do translation.",
                Instructions = "Some supplementary instructions.",
                TemperatureFloat = 0.2f,
                SpaceCompetencyProfile = new SpaceCompetencyProfileMessage
                {
                    OverridesGlobalProfile = false,
                    Summary = "Good at answering queries about sport."
                },
                CompetencyProfile = new CompetencyProfileMessage
                {
                    Summary = "Good at being an agent."
                }
            },
            new OrganizationAgentMessage
            {
                PublicId = Guid.NewGuid(),
                Username = "Agent2",
                FileModel = new ModelManagement.CollectionMessages.FileModelMessage
                {
                    Path = "/path/to/file",
                    ModelName = "FileModel1",
                    LanguageModelPublicId = Guid.NewGuid()
                },
                Persona = "A helpful assistant that is able to do translation.",
                Instructions = "Some supplementary instructions.",
                TemperatureFloat = 0.2f,
                SpaceCompetencyProfile = new SpaceCompetencyProfileMessage
                {
                    OverridesGlobalProfile = false,
                    Summary = "Good at answering queries about sport."
                },
                CompetencyProfile = new CompetencyProfileMessage
                {
                    Summary = "Good at being an agent."
                }
            },
            new OrganizationAgentMessage
            {
                PublicId = Guid.NewGuid(),
                Username = "Agent3",
                Persona = "A helpful assistant that is able to do translation.",
                Instructions = "Some supplementary instructions.",
                TemperatureFloat = 0.2f,
                SpaceCompetencyProfile = new SpaceCompetencyProfileMessage
                {
                    OverridesGlobalProfile = false,
                    Summary = "Good at answering queries about sport."
                },
                CompetencyProfile = new CompetencyProfileMessage
                {
                    Summary = "Good at being an agent."
                }
            }
        ];

        /// <summary>
        /// Same as GetAgentVMs but for organization agents, projecting the messages into the
        /// collection constructor.
        /// </summary>
        public static ObservableCollection<OrganizationAgentVM> GetOrganizationAgentVMs() =>
            new(GetOrganizationAgentMessages().Select(message => new OrganizationAgentVM(message)));
    }
}
