/*
 * Maps one collection-sync message plus the name of the collection it targets onto a changed-event
 * object whose concrete class identifies that collection. The caller picks the overload through
 * the static type of the message it holds, and the name then selects one of twenty-seven cases.
 * Each case wraps the whole message in an args object that is generic over the collection's key
 * type and, when the change carries items, over its item message type. The converter keeps no
 * state, so a result depends only on the two arguments. Every overload ends in the same
 * ArgumentException for an unlisted name, and the seven switches list the same names in the same
 * order, so they must be changed together.
 */
using System;
using Galrobex.Platform.AgentsModel;
using Galrobex.Platform.InvitationsModel.CollectionMessages;
using Galrobex.Platform.IsolatedStorageModel;
using Galrobex.Platform.ModelManagement.CollectionMessages;
using Galrobex.Platform.NotificationModel.CollectionMessages;
using Galrobex.Platform.OperationsModel.CollectionMessages;
using Galrobex.Platform.OrganizationModel.CollectionMessages;
using Galrobex.Platform.PluginManagement.CollectionMessages;
using Galrobex.Platform.Scheduling.CollectionMessages;
using Galrobex.Platform.Secrecy.CollectionMessages;
using Galrobex.Platform.Security.PermissionsModel.CollectionMessages;
using Galrobex.Platform.SpaceModel.UserSpacesModel.CollectionMessages;
using Galrobex.Platform.SystemModel.RpcMessages;
using Galrobex.Platform.TeamModel.CollectionMessages;
using Galrobex.Platform.Tooling.CollectionMessages;
using Galrobex.Platform.WorkflowModel.TaskModel.CollectionMessages;
using EventingCollMsgs = Galrobex.Platform.Eventing.CollectionMessages;

namespace Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;
/// <summary>
/// Has no fields and no constructor logic, and every overload only reads its parameters, so one
/// instance can be reused for any number of messages. To add a collection, add a case to all seven
/// overloads. A name present in only some switches converts for those message kinds and throws for
/// the rest, which splits one collection's behaviour by change kind.
/// </summary>
public class ChangedMessageConverter
{
    /// <summary>
    /// Handles item additions. A C# string switch compares with ordinal, case-sensitive equality,
    /// so "Plugins" matches but "plugins" or "Plugins " falls through to the throw. The matched
    /// case builds ItemsAddedArgs with the collection's key type and item message type. Those same
    /// type pairs recur in the reset, replace and add-or-replace overloads for the same name.
    /// </summary>
    public ICollectionChangedEvent ConvertToChangedEvent(AddItemsMessage message, string collectionName)
    {
        // A null collectionName matches none of the constant labels, because a string switch with
        // no case null never matches null, so it also ends at the throw. The message itself is not
        // checked here and is passed straight to the args constructor.
        switch (collectionName) {
            // Case order does not change the result, because the compiler rejects duplicate string
            // labels and the one matching case returns at once. The list keeps the same order in
            // every overload so the seven switches can be compared side by side when a name is
            // added or renamed.
            case "OrganizationAgents":
                return new OrganizationAgentsChangedEvent(new ItemsAddedArgs<Guid, OrganizationAgentMessage>(message));
            case "SpaceAgents":
                return new SpaceAgentsChangedEvent(new ItemsAddedArgs<Guid, SpaceAgentMessage>(message));
            case "UnitTestingMessages":
                return new UnitTestingMessagesChangedEvent(new ItemsAddedArgs<Guid, UnitTestingMessage>(message));
            // "UnitTestingMessages" and "UnitTestingMessages2" are separate cases with separate
            // event classes and item types. Because the match is exact, one name never catches the
            // other, whichever order they appear in.
            case "UnitTestingMessages2":
                return new UnitTestingMessages2ChangedEvent(new ItemsAddedArgs<Guid, UnitTestingMessage2>(message));
            // The two eventing item types are written through the EventingCollMsgs alias. The same
            // qualified names recur in the reset, replace and add-or-replace overloads and must
            // stay identical there, so that a collection carries one item type across every change
            // kind.
            case "EventWorkflows":
                return new EventWorkflowsChangedEvent(new ItemsAddedArgs<Guid, EventingCollMsgs.EventWorkflowMessage>(message));
            case "RegisteredEvents":
                return new RegisteredEventsChangedEvent(new ItemsAddedArgs<Guid, EventingCollMsgs.RegisteredEventMessage>(message));
            case "SpaceInvitations":
                return new SpaceInvitationsChangedEvent(new ItemsAddedArgs<Guid, SpaceInvitationMessage>(message));
            // DirectoryItems is the only collection keyed by string; every other case uses Guid.
            // For example, an AddItemsMessage for "DirectoryItems" yields a
            // DirectoryItemsChangedEvent wrapping ItemsAddedArgs<string, DirectoryItemMessage>.
            // The string key type is repeated in this collection's remove, reset, replace and
            // add-or-replace cases.
            case "DirectoryItems":
                return new DirectoryItemsChangedEvent(new ItemsAddedArgs<string, DirectoryItemMessage>(message));
            case "FileModels":
                return new FileModelsChangedEvent(new ItemsAddedArgs<Guid, FileModelMessage>(message));
            case "HttpModels":
                return new HttpModelsChangedEvent(new ItemsAddedArgs<Guid, HttpModelMessage>(message));
            case "ModelSummaries":
                return new ModelSummariesChangedEvent(new ItemsAddedArgs<Guid, ModelSummaryMessage>(message));
            case "Notifications":
                return new NotificationsChangedEvent(new ItemsAddedArgs<Guid, NotificationMessage>(message));
            case "UserOrganizations":
                return new UserOrganizationsChangedEvent(new ItemsAddedArgs<Guid, UserOrganizationMessage>(message));
            case "Operations":
                return new OperationsChangedEvent(new ItemsAddedArgs<Guid, OperationMessage>(message));
            case "Plugins":
                return new PluginsChangedEvent(new ItemsAddedArgs<Guid, PluginMessage>(message));
            case "PluginSummaries":
                return new PluginSummariesChangedEvent(new ItemsAddedArgs<Guid, PluginSummaryMessage>(message));
            case "ScheduledWorkflows":
                return new ScheduledWorkflowsChangedEvent(new ItemsAddedArgs<Guid, ScheduledWorkflowMessage>(message));
            // Item type names do not always echo the collection name. SpaceSecrets carries
            // SecretMessage and SpaceTools carries ToolMessage, so a new case should copy its item
            // type from the matching case in another overload rather than derive it from the name.
            case "SpaceSecrets":
                return new SpaceSecretsChangedEvent(new ItemsAddedArgs<Guid, SecretMessage>(message));
            case "Permissions":
                return new PermissionsChangedEvent(new ItemsAddedArgs<Guid, PermissionMessage>(message));
            case "UserSpaces":
                return new UserSpacesChangedEvent(new ItemsAddedArgs<Guid, UserSpaceMessage>(message));
            case "SystemSettings":
                return new SystemSettingsChangedEvent(new ItemsAddedArgs<Guid, SystemSettingMessage>(message));
            case "TeamMembers":
                return new TeamMembersChangedEvent(new ItemsAddedArgs<Guid, TeamMemberMessage>(message));
            case "Toolsets":
                return new ToolsetsChangedEvent(new ItemsAddedArgs<Guid, ToolsetMessage>(message));
            case "ToolProviders":
                return new ToolProvidersChangedEvent(new ItemsAddedArgs<Guid, ToolProviderMessage>(message));
            case "SpaceTools":
                return new SpaceToolsChangedEvent(new ItemsAddedArgs<Guid, ToolMessage>(message));
            // The two task collections use the types UnassignedTask and AssignedTask, not names
            // ending in Message. "TasksAssignableToUser" pairs with UnassignedTask and
            // "TasksAssignedToUser" pairs with AssignedTask in every overload that takes an item
            // type.
            case "TasksAssignableToUser":
                return new TasksAssignableToUserChangedEvent(new ItemsAddedArgs<Guid, UnassignedTask>(message));
            case "TasksAssignedToUser":
                return new TasksAssignedToUserChangedEvent(new ItemsAddedArgs<Guid, AssignedTask>(message));
        }
        // Reached only when no case matched, since every case returns. The exception text embeds
        // the name as given, and a null name interpolates as nothing. No parameter name is
        // attached to the exception, so callers that distinguish failures must rely on the
        // exception type and text.
        throw new ArgumentException($"Unknown collection name: {collectionName}");
    }
    /// <summary>
    /// Handles removals by key. A removal carries keys only, so ItemsRemovedArgs is generic over
    /// the key type alone and the item message type plays no part. The name-to-event mapping
    /// matches the add overload, so a given name always yields the same event class whatever the
    /// change kind.
    /// </summary>
    public ICollectionChangedEvent ConvertToChangedEvent(RemoveItemsMessage message, string collectionName)
    {
        switch (collectionName) {
            case "OrganizationAgents":
                return new OrganizationAgentsChangedEvent(new ItemsRemovedArgs<Guid>(message));
            case "SpaceAgents":
                return new SpaceAgentsChangedEvent(new ItemsRemovedArgs<Guid>(message));
            case "UnitTestingMessages":
                return new UnitTestingMessagesChangedEvent(new ItemsRemovedArgs<Guid>(message));
            case "UnitTestingMessages2":
                return new UnitTestingMessages2ChangedEvent(new ItemsRemovedArgs<Guid>(message));
            case "EventWorkflows":
                return new EventWorkflowsChangedEvent(new ItemsRemovedArgs<Guid>(message));
            case "RegisteredEvents":
                return new RegisteredEventsChangedEvent(new ItemsRemovedArgs<Guid>(message));
            case "SpaceInvitations":
                return new SpaceInvitationsChangedEvent(new ItemsRemovedArgs<Guid>(message));
            // The key type agrees with the add overload: string for DirectoryItems and Guid for
            // every other name, so removals here are built as ItemsRemovedArgs<string>.
            case "DirectoryItems":
                return new DirectoryItemsChangedEvent(new ItemsRemovedArgs<string>(message));
            case "FileModels":
                return new FileModelsChangedEvent(new ItemsRemovedArgs<Guid>(message));
            case "HttpModels":
                return new HttpModelsChangedEvent(new ItemsRemovedArgs<Guid>(message));
            case "ModelSummaries":
                return new ModelSummariesChangedEvent(new ItemsRemovedArgs<Guid>(message));
            case "Notifications":
                return new NotificationsChangedEvent(new ItemsRemovedArgs<Guid>(message));
            case "UserOrganizations":
                return new UserOrganizationsChangedEvent(new ItemsRemovedArgs<Guid>(message));
            case "Operations":
                return new OperationsChangedEvent(new ItemsRemovedArgs<Guid>(message));
            case "Plugins":
                return new PluginsChangedEvent(new ItemsRemovedArgs<Guid>(message));
            case "PluginSummaries":
                return new PluginSummariesChangedEvent(new ItemsRemovedArgs<Guid>(message));
            case "ScheduledWorkflows":
                return new ScheduledWorkflowsChangedEvent(new ItemsRemovedArgs<Guid>(message));
            case "SpaceSecrets":
                return new SpaceSecretsChangedEvent(new ItemsRemovedArgs<Guid>(message));
            case "Permissions":
                return new PermissionsChangedEvent(new ItemsRemovedArgs<Guid>(message));
            case "UserSpaces":
                return new UserSpacesChangedEvent(new ItemsRemovedArgs<Guid>(message));
            case "SystemSettings":
                return new SystemSettingsChangedEvent(new ItemsRemovedArgs<Guid>(message));
            case "TeamMembers":
                return new TeamMembersChangedEvent(new ItemsRemovedArgs<Guid>(message));
            case "Toolsets":
                return new ToolsetsChangedEvent(new ItemsRemovedArgs<Guid>(message));
            case "ToolProviders":
                return new ToolProvidersChangedEvent(new ItemsRemovedArgs<Guid>(message));
            case "SpaceTools":
                return new SpaceToolsChangedEvent(new ItemsRemovedArgs<Guid>(message));
            case "TasksAssignableToUser":
                return new TasksAssignableToUserChangedEvent(new ItemsRemovedArgs<Guid>(message));
            case "TasksAssignedToUser":
                return new TasksAssignedToUserChangedEvent(new ItemsRemovedArgs<Guid>(message));
        }
        // As in every overload, an unlisted name, including a typo or different casing, throws
        // rather than returning a default event. A caller that can receive collections not listed
        // here gets an ArgumentException from this method.
        throw new ArgumentException($"Unknown collection name: {collectionName}");
    }
    /// <summary>
    /// Handles range removals. RangeRemovedArgs takes no type arguments, so neither the
    /// collection's key type nor its item type is needed, and the cases differ only in the event
    /// class they construct. The switch still matters, because that event class is the only thing
    /// in the result that names the collection.
    /// </summary>
    public ICollectionChangedEvent ConvertToChangedEvent(RemoveRangeMessage message, string collectionName)
    {
        switch (collectionName) {
            case "OrganizationAgents":
                return new OrganizationAgentsChangedEvent(new RangeRemovedArgs(message));
            case "SpaceAgents":
                return new SpaceAgentsChangedEvent(new RangeRemovedArgs(message));
            case "UnitTestingMessages":
                return new UnitTestingMessagesChangedEvent(new RangeRemovedArgs(message));
            case "UnitTestingMessages2":
                return new UnitTestingMessages2ChangedEvent(new RangeRemovedArgs(message));
            case "EventWorkflows":
                return new EventWorkflowsChangedEvent(new RangeRemovedArgs(message));
            case "RegisteredEvents":
                return new RegisteredEventsChangedEvent(new RangeRemovedArgs(message));
            case "SpaceInvitations":
                return new SpaceInvitationsChangedEvent(new RangeRemovedArgs(message));
            // DirectoryItems is string-keyed in the other overloads, but here its args are built
            // exactly as for the Guid-keyed collections, because RangeRemovedArgs is not generic.
            case "DirectoryItems":
                return new DirectoryItemsChangedEvent(new RangeRemovedArgs(message));
            case "FileModels":
                return new FileModelsChangedEvent(new RangeRemovedArgs(message));
            case "HttpModels":
                return new HttpModelsChangedEvent(new RangeRemovedArgs(message));
            case "ModelSummaries":
                return new ModelSummariesChangedEvent(new RangeRemovedArgs(message));
            case "Notifications":
                return new NotificationsChangedEvent(new RangeRemovedArgs(message));
            case "UserOrganizations":
                return new UserOrganizationsChangedEvent(new RangeRemovedArgs(message));
            case "Operations":
                return new OperationsChangedEvent(new RangeRemovedArgs(message));
            case "Plugins":
                return new PluginsChangedEvent(new RangeRemovedArgs(message));
            case "PluginSummaries":
                return new PluginSummariesChangedEvent(new RangeRemovedArgs(message));
            case "ScheduledWorkflows":
                return new ScheduledWorkflowsChangedEvent(new RangeRemovedArgs(message));
            case "SpaceSecrets":
                return new SpaceSecretsChangedEvent(new RangeRemovedArgs(message));
            case "Permissions":
                return new PermissionsChangedEvent(new RangeRemovedArgs(message));
            case "UserSpaces":
                return new UserSpacesChangedEvent(new RangeRemovedArgs(message));
            case "SystemSettings":
                return new SystemSettingsChangedEvent(new RangeRemovedArgs(message));
            case "TeamMembers":
                return new TeamMembersChangedEvent(new RangeRemovedArgs(message));
            case "Toolsets":
                return new ToolsetsChangedEvent(new RangeRemovedArgs(message));
            case "ToolProviders":
                return new ToolProvidersChangedEvent(new RangeRemovedArgs(message));
            case "SpaceTools":
                return new SpaceToolsChangedEvent(new RangeRemovedArgs(message));
            case "TasksAssignableToUser":
                return new TasksAssignableToUserChangedEvent(new RangeRemovedArgs(message));
            case "TasksAssignedToUser":
                return new TasksAssignedToUserChangedEvent(new RangeRemovedArgs(message));
        }
        // A name that the other overloads accept but this switch lacks would fail only for range
        // removals. Keeping the seven lists identical prevents that kind of split.
        throw new ArgumentException($"Unknown collection name: {collectionName}");
    }
    /// <summary>
    /// Handles resets. Like the add overload, the args are generic over both key type and item
    /// type, and each collection uses the same pair as in its ItemsAddedArgs. For example,
    /// "Notifications" produces ItemsResetArgs&lt;Guid, NotificationMessage&gt; here and
    /// ItemsAddedArgs&lt;Guid, NotificationMessage&gt; for an add.
    /// </summary>
    public ICollectionChangedEvent ConvertToChangedEvent(ResetItemsMessage message, string collectionName)
    {
        switch (collectionName) {
            case "OrganizationAgents":
                return new OrganizationAgentsChangedEvent(new ItemsResetArgs<Guid, OrganizationAgentMessage>(message));
            case "SpaceAgents":
                return new SpaceAgentsChangedEvent(new ItemsResetArgs<Guid, SpaceAgentMessage>(message));
            case "UnitTestingMessages":
                return new UnitTestingMessagesChangedEvent(new ItemsResetArgs<Guid, UnitTestingMessage>(message));
            case "UnitTestingMessages2":
                return new UnitTestingMessages2ChangedEvent(new ItemsResetArgs<Guid, UnitTestingMessage2>(message));
            case "EventWorkflows":
                return new EventWorkflowsChangedEvent(new ItemsResetArgs<Guid, EventingCollMsgs.EventWorkflowMessage>(message));
            case "RegisteredEvents":
                return new RegisteredEventsChangedEvent(new ItemsResetArgs<Guid, EventingCollMsgs.RegisteredEventMessage>(message));
            case "SpaceInvitations":
                return new SpaceInvitationsChangedEvent(new ItemsResetArgs<Guid, SpaceInvitationMessage>(message));
            // String key again, matching the DirectoryItems cases in the add and remove overloads.
            // A reset for "DirectoryItems" yields ItemsResetArgs<string, DirectoryItemMessage>.
            case "DirectoryItems":
                return new DirectoryItemsChangedEvent(new ItemsResetArgs<string, DirectoryItemMessage>(message));
            case "FileModels":
                return new FileModelsChangedEvent(new ItemsResetArgs<Guid, FileModelMessage>(message));
            case "HttpModels":
                return new HttpModelsChangedEvent(new ItemsResetArgs<Guid, HttpModelMessage>(message));
            case "ModelSummaries":
                return new ModelSummariesChangedEvent(new ItemsResetArgs<Guid, ModelSummaryMessage>(message));
            case "Notifications":
                return new NotificationsChangedEvent(new ItemsResetArgs<Guid, NotificationMessage>(message));
            case "UserOrganizations":
                return new UserOrganizationsChangedEvent(new ItemsResetArgs<Guid, UserOrganizationMessage>(message));
            case "Operations":
                return new OperationsChangedEvent(new ItemsResetArgs<Guid, OperationMessage>(message));
            case "Plugins":
                return new PluginsChangedEvent(new ItemsResetArgs<Guid, PluginMessage>(message));
            case "PluginSummaries":
                return new PluginSummariesChangedEvent(new ItemsResetArgs<Guid, PluginSummaryMessage>(message));
            case "ScheduledWorkflows":
                return new ScheduledWorkflowsChangedEvent(new ItemsResetArgs<Guid, ScheduledWorkflowMessage>(message));
            case "SpaceSecrets":
                return new SpaceSecretsChangedEvent(new ItemsResetArgs<Guid, SecretMessage>(message));
            case "Permissions":
                return new PermissionsChangedEvent(new ItemsResetArgs<Guid, PermissionMessage>(message));
            case "UserSpaces":
                return new UserSpacesChangedEvent(new ItemsResetArgs<Guid, UserSpaceMessage>(message));
            case "SystemSettings":
                return new SystemSettingsChangedEvent(new ItemsResetArgs<Guid, SystemSettingMessage>(message));
            case "TeamMembers":
                return new TeamMembersChangedEvent(new ItemsResetArgs<Guid, TeamMemberMessage>(message));
            case "Toolsets":
                return new ToolsetsChangedEvent(new ItemsResetArgs<Guid, ToolsetMessage>(message));
            case "ToolProviders":
                return new ToolProvidersChangedEvent(new ItemsResetArgs<Guid, ToolProviderMessage>(message));
            case "SpaceTools":
                return new SpaceToolsChangedEvent(new ItemsResetArgs<Guid, ToolMessage>(message));
            case "TasksAssignableToUser":
                return new TasksAssignableToUserChangedEvent(new ItemsResetArgs<Guid, UnassignedTask>(message));
            case "TasksAssignedToUser":
                return new TasksAssignedToUserChangedEvent(new ItemsResetArgs<Guid, AssignedTask>(message));
        }
        // The throw sits after the switch rather than under a default label. Both forms behave the
        // same here, because every matched case returns before reaching it.
        throw new ArgumentException($"Unknown collection name: {collectionName}");
    }
    /// <summary>
    /// Handles moves. ItemsMovedArgs takes no type arguments, so, as in the range-removal overload,
    /// the only per-collection decision is which event class wraps the args. The string-keyed
    /// DirectoryItems case is built the same way as the rest.
    /// </summary>
    public ICollectionChangedEvent ConvertToChangedEvent(MoveItemsMessage message, string collectionName)
    {
        switch (collectionName) {
            case "OrganizationAgents":
                return new OrganizationAgentsChangedEvent(new ItemsMovedArgs(message));
            case "SpaceAgents":
                return new SpaceAgentsChangedEvent(new ItemsMovedArgs(message));
            case "UnitTestingMessages":
                return new UnitTestingMessagesChangedEvent(new ItemsMovedArgs(message));
            case "UnitTestingMessages2":
                return new UnitTestingMessages2ChangedEvent(new ItemsMovedArgs(message));
            case "EventWorkflows":
                return new EventWorkflowsChangedEvent(new ItemsMovedArgs(message));
            case "RegisteredEvents":
                return new RegisteredEventsChangedEvent(new ItemsMovedArgs(message));
            case "SpaceInvitations":
                return new SpaceInvitationsChangedEvent(new ItemsMovedArgs(message));
            case "DirectoryItems":
                return new DirectoryItemsChangedEvent(new ItemsMovedArgs(message));
            case "FileModels":
                return new FileModelsChangedEvent(new ItemsMovedArgs(message));
            case "HttpModels":
                return new HttpModelsChangedEvent(new ItemsMovedArgs(message));
            case "ModelSummaries":
                return new ModelSummariesChangedEvent(new ItemsMovedArgs(message));
            case "Notifications":
                return new NotificationsChangedEvent(new ItemsMovedArgs(message));
            case "UserOrganizations":
                return new UserOrganizationsChangedEvent(new ItemsMovedArgs(message));
            case "Operations":
                return new OperationsChangedEvent(new ItemsMovedArgs(message));
            case "Plugins":
                return new PluginsChangedEvent(new ItemsMovedArgs(message));
            case "PluginSummaries":
                return new PluginSummariesChangedEvent(new ItemsMovedArgs(message));
            case "ScheduledWorkflows":
                return new ScheduledWorkflowsChangedEvent(new ItemsMovedArgs(message));
            case "SpaceSecrets":
                return new SpaceSecretsChangedEvent(new ItemsMovedArgs(message));
            case "Permissions":
                return new PermissionsChangedEvent(new ItemsMovedArgs(message));
            case "UserSpaces":
                return new UserSpacesChangedEvent(new ItemsMovedArgs(message));
            case "SystemSettings":
                return new SystemSettingsChangedEvent(new ItemsMovedArgs(message));
            case "TeamMembers":
                return new TeamMembersChangedEvent(new ItemsMovedArgs(message));
            case "Toolsets":
                return new ToolsetsChangedEvent(new ItemsMovedArgs(message));
            case "ToolProviders":
                return new ToolProvidersChangedEvent(new ItemsMovedArgs(message));
            case "SpaceTools":
                return new SpaceToolsChangedEvent(new ItemsMovedArgs(message));
            case "TasksAssignableToUser":
                return new TasksAssignableToUserChangedEvent(new ItemsMovedArgs(message));
            case "TasksAssignedToUser":
                return new TasksAssignedToUserChangedEvent(new ItemsMovedArgs(message));
        }
        // Unlisted or mis-cased names fail here for moves, just as they do for every other message
        // kind.
        throw new ArgumentException($"Unknown collection name: {collectionName}");
    }
    /// <summary>
    /// Handles replacements. ItemsReplacedArgs is generic over key type and item type, using the
    /// same pairs as the add and reset overloads. For "TeamMembers" the result is a
    /// TeamMembersChangedEvent wrapping ItemsReplacedArgs&lt;Guid, TeamMemberMessage&gt;.
    /// </summary>
    public ICollectionChangedEvent ConvertToChangedEvent(ReplaceItemsMessage message, string collectionName)
    {
        switch (collectionName) {
            case "OrganizationAgents":
                return new OrganizationAgentsChangedEvent(new ItemsReplacedArgs<Guid, OrganizationAgentMessage>(message));
                case "SpaceAgents":
                return new SpaceAgentsChangedEvent(new ItemsReplacedArgs<Guid, SpaceAgentMessage>(message));
                case "UnitTestingMessages":
                return new UnitTestingMessagesChangedEvent(new ItemsReplacedArgs<Guid, UnitTestingMessage>(message));
                case "UnitTestingMessages2":
                return new UnitTestingMessages2ChangedEvent(new ItemsReplacedArgs<Guid, UnitTestingMessage2>(message));
                case "EventWorkflows":
                return new EventWorkflowsChangedEvent(new ItemsReplacedArgs<Guid, EventingCollMsgs.EventWorkflowMessage>(message));
                case "RegisteredEvents":
                return new RegisteredEventsChangedEvent(new ItemsReplacedArgs<Guid, EventingCollMsgs.RegisteredEventMessage>(message));
                case "SpaceInvitations":
                return new SpaceInvitationsChangedEvent(new ItemsReplacedArgs<Guid, SpaceInvitationMessage>(message));
                // The string key for DirectoryItems holds here as well: ItemsReplacedArgs<string,
                // DirectoryItemMessage>, consistent with the add, remove and reset overloads.
                case "DirectoryItems":
                return new DirectoryItemsChangedEvent(new ItemsReplacedArgs<string, DirectoryItemMessage>(message));
                case "FileModels":
                return new FileModelsChangedEvent(new ItemsReplacedArgs<Guid, FileModelMessage>(message));
                case "HttpModels":
                return new HttpModelsChangedEvent(new ItemsReplacedArgs<Guid, HttpModelMessage>(message));
                case "ModelSummaries":
                return new ModelSummariesChangedEvent(new ItemsReplacedArgs<Guid, ModelSummaryMessage>(message));
                case "Notifications":
                return new NotificationsChangedEvent(new ItemsReplacedArgs<Guid, NotificationMessage>(message));
                case "UserOrganizations":
                return new UserOrganizationsChangedEvent(new ItemsReplacedArgs<Guid, UserOrganizationMessage>(message));
                case "Operations":
                return new OperationsChangedEvent(new ItemsReplacedArgs<Guid, OperationMessage>(message));
                case "Plugins":
                return new PluginsChangedEvent(new ItemsReplacedArgs<Guid, PluginMessage>(message));
                case "PluginSummaries":
                return new PluginSummariesChangedEvent(new ItemsReplacedArgs<Guid, PluginSummaryMessage>(message));
                case "ScheduledWorkflows":
                return new ScheduledWorkflowsChangedEvent(new ItemsReplacedArgs<Guid, ScheduledWorkflowMessage>(message));
                case "SpaceSecrets":
                return new SpaceSecretsChangedEvent(new ItemsReplacedArgs<Guid, SecretMessage>(message));
                case "Permissions":
                return new PermissionsChangedEvent(new ItemsReplacedArgs<Guid, PermissionMessage>(message));
                case "UserSpaces":
                return new UserSpacesChangedEvent(new ItemsReplacedArgs<Guid, UserSpaceMessage>(message));
                case "SystemSettings":
                return new SystemSettingsChangedEvent(new ItemsReplacedArgs<Guid, SystemSettingMessage>(message));
                case "TeamMembers":
                return new TeamMembersChangedEvent(new ItemsReplacedArgs<Guid, TeamMemberMessage>(message));
                case "Toolsets":
                return new ToolsetsChangedEvent(new ItemsReplacedArgs<Guid, ToolsetMessage>(message));
                case "ToolProviders":
                return new ToolProvidersChangedEvent(new ItemsReplacedArgs<Guid, ToolProviderMessage>(message));
                case "SpaceTools":
                return new SpaceToolsChangedEvent(new ItemsReplacedArgs<Guid, ToolMessage>(message));
                // The task collections keep their UnassignedTask and AssignedTask item types here,
                // matching the add and reset cases for the same names.
                case "TasksAssignableToUser":
                return new TasksAssignableToUserChangedEvent(new ItemsReplacedArgs<Guid, UnassignedTask>(message));
                case "TasksAssignedToUser":
                return new TasksAssignedToUserChangedEvent(new ItemsReplacedArgs<Guid, AssignedTask>(message));
        }
        // The same ArgumentException as in every other overload, for any name outside the
        // twenty-seven listed.
        throw new ArgumentException($"Unknown collection name: {collectionName}");
    }
    /// <summary>
    /// Handles add-or-replace messages. EntitiesAddedOrReplacedArgs uses the same key and item
    /// pairs as the add, reset and replace overloads. For "SpaceTools" the result is a
    /// SpaceToolsChangedEvent wrapping EntitiesAddedOrReplacedArgs&lt;Guid, ToolMessage&gt;.
    /// </summary>
    public ICollectionChangedEvent ConvertToChangedEvent(AddOrReplaceEntitiesMessage message, string collectionName)
    {
        switch (collectionName) {
            case "OrganizationAgents":
                return new OrganizationAgentsChangedEvent(new EntitiesAddedOrReplacedArgs<Guid, OrganizationAgentMessage>(message));
                case "SpaceAgents":
                return new SpaceAgentsChangedEvent(new EntitiesAddedOrReplacedArgs<Guid, SpaceAgentMessage>(message));
                case "UnitTestingMessages":
                return new UnitTestingMessagesChangedEvent(new EntitiesAddedOrReplacedArgs<Guid, UnitTestingMessage>(message));
                case "UnitTestingMessages2":
                return new UnitTestingMessages2ChangedEvent(new EntitiesAddedOrReplacedArgs<Guid, UnitTestingMessage2>(message));
                case "EventWorkflows":
                return new EventWorkflowsChangedEvent(new EntitiesAddedOrReplacedArgs<Guid, EventingCollMsgs.EventWorkflowMessage>(message));
                case "RegisteredEvents":
                return new RegisteredEventsChangedEvent(new EntitiesAddedOrReplacedArgs<Guid, EventingCollMsgs.RegisteredEventMessage>(message));
                case "SpaceInvitations":
                return new SpaceInvitationsChangedEvent(new EntitiesAddedOrReplacedArgs<Guid, SpaceInvitationMessage>(message));
                // The string key for DirectoryItems carries into add-or-replace as well:
                // EntitiesAddedOrReplacedArgs<string, DirectoryItemMessage>.
                case "DirectoryItems":
                return new DirectoryItemsChangedEvent(new EntitiesAddedOrReplacedArgs<string, DirectoryItemMessage>(message));
                case "FileModels":
                return new FileModelsChangedEvent(new EntitiesAddedOrReplacedArgs<Guid, FileModelMessage>(message));
                case "HttpModels":
                return new HttpModelsChangedEvent(new EntitiesAddedOrReplacedArgs<Guid, HttpModelMessage>(message));
                case "ModelSummaries":
                return new ModelSummariesChangedEvent(new EntitiesAddedOrReplacedArgs<Guid, ModelSummaryMessage>(message));
                case "Notifications":
                return new NotificationsChangedEvent(new EntitiesAddedOrReplacedArgs<Guid, NotificationMessage>(message));
                case "UserOrganizations":
                return new UserOrganizationsChangedEvent(new EntitiesAddedOrReplacedArgs<Guid, UserOrganizationMessage>(message));
                case "Operations":
                return new OperationsChangedEvent(new EntitiesAddedOrReplacedArgs<Guid, OperationMessage>(message));
                case "Plugins":
                return new PluginsChangedEvent(new EntitiesAddedOrReplacedArgs<Guid, PluginMessage>(message));
                case "PluginSummaries":
                return new PluginSummariesChangedEvent(new EntitiesAddedOrReplacedArgs<Guid, PluginSummaryMessage>(message));
                case "ScheduledWorkflows":
                return new ScheduledWorkflowsChangedEvent(new EntitiesAddedOrReplacedArgs<Guid, ScheduledWorkflowMessage>(message));
                case "SpaceSecrets":
                return new SpaceSecretsChangedEvent(new EntitiesAddedOrReplacedArgs<Guid, SecretMessage>(message));
                case "Permissions":
                return new PermissionsChangedEvent(new EntitiesAddedOrReplacedArgs<Guid, PermissionMessage>(message));
                case "UserSpaces":
                return new UserSpacesChangedEvent(new EntitiesAddedOrReplacedArgs<Guid, UserSpaceMessage>(message));
                case "SystemSettings":
                return new SystemSettingsChangedEvent(new EntitiesAddedOrReplacedArgs<Guid, SystemSettingMessage>(message));
                case "TeamMembers":
                return new TeamMembersChangedEvent(new EntitiesAddedOrReplacedArgs<Guid, TeamMemberMessage>(message));
                case "Toolsets":
                return new ToolsetsChangedEvent(new EntitiesAddedOrReplacedArgs<Guid, ToolsetMessage>(message));
                case "ToolProviders":
                return new ToolProvidersChangedEvent(new EntitiesAddedOrReplacedArgs<Guid, ToolProviderMessage>(message));
                case "SpaceTools":
                return new SpaceToolsChangedEvent(new EntitiesAddedOrReplacedArgs<Guid, ToolMessage>(message));
                case "TasksAssignableToUser":
                return new TasksAssignableToUserChangedEvent(new EntitiesAddedOrReplacedArgs<Guid, UnassignedTask>(message));
                case "TasksAssignedToUser":
                return new TasksAssignedToUserChangedEvent(new EntitiesAddedOrReplacedArgs<Guid, AssignedTask>(message));
        }
        // This is the last overload's fallback. As everywhere above, a name not listed in this
        // switch, null included, ends here instead of producing an event.
        throw new ArgumentException($"Unknown collection name: {collectionName}");
    }
}
