/*
 * Builds, once per process, a fixed list of collection descriptors that pair each collection name
 * with the message type its items use and the type of its keys. The static constructor runs
 * CreateMetadata for every entry, which resolves each key type from its name, and
 * ConsoleCollections hands out the finished list. Collections holds the same names as constants.
 * The list is filled during type initialization, so an entry whose key type name fails to resolve
 * makes the first use of the class throw, and every later use throws too.
 */
using System;
using System.Collections.Generic;
using Galrobex.Platform.AgentsModel;
using Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;
using Galrobex.Platform.Eventing.CollectionMessages;
using Galrobex.Platform.InvitationsModel.CollectionMessages;
using Galrobex.Platform.IsolatedStorageModel;
using Galrobex.Platform.ModelManagement.CollectionMessages;
using Galrobex.Platform.NotificationModel.CollectionMessages;
using Galrobex.Platform.OrganizationModel.CollectionMessages;
using Galrobex.Platform.OperationsModel.CollectionMessages;
using Galrobex.Platform.PluginManagement.CollectionMessages;
using Galrobex.Platform.Scheduling.CollectionMessages;
using Galrobex.Platform.Secrecy.CollectionMessages;
using Galrobex.Platform.Security.PermissionsModel.CollectionMessages;
using Galrobex.Platform.SpaceModel.UserSpacesModel.CollectionMessages;
using Galrobex.Platform.SystemModel.RpcMessages;
using Galrobex.Platform.TeamModel.CollectionMessages;
using Galrobex.Platform.Tooling.CollectionMessages;
using Galrobex.Platform.WorkflowModel.TaskModel.CollectionMessages;

namespace Galrobex.Platform.EntityModel.DeliveryModel
{
    internal static class KnownCollectionMetadata
    {
        /// <summary>
        /// Set only by the static constructor; readonly keeps the reference fixed, but the list's
        /// contents can still be changed by anyone holding ConsoleCollections.
        /// </summary>
        private static readonly List<CollectionMetadata> consoleCollections;

        static KnownCollectionMetadata()
        {
            // Each key type name is namespace-qualified without an assembly, and Type.GetType
            // finds such names only in the calling assembly or the core library, so a key type
            // from another assembly would need an assembly-qualified name. Only the two
            // unit-testing entries take their names from Collections; the others repeat the
            // constants as literals, so renaming a collection means changing both places.
            // DirectoryItems is keyed by string, all others by Guid. Nothing here checks names for
            // duplicates.
            consoleCollections = [CreateMetadata("OrganizationAgents", typeof(OrganizationAgentMessage), "System.Guid"),
                                   CreateMetadata("SpaceAgents", typeof(SpaceAgentMessage), "System.Guid"),
                                   CreateMetadata(Collections.UnitTestingMessages, typeof(UnitTestingMessage), "System.Guid"),
                                   CreateMetadata(Collections.UnitTestingMessages2, typeof(UnitTestingMessage2), "System.Guid"),
                                   CreateMetadata("EventWorkflows", typeof(EventWorkflowMessage), "System.Guid"),
                                   CreateMetadata("RegisteredEvents", typeof(RegisteredEventMessage), "System.Guid"),
                                   CreateMetadata("SpaceInvitations", typeof(SpaceInvitationMessage), "System.Guid"),
                                   CreateMetadata("DirectoryItems", typeof(DirectoryItemMessage), "System.String"),
                                   CreateMetadata("FileModels", typeof(FileModelMessage), "System.Guid"),
                                   CreateMetadata("HttpModels", typeof(HttpModelMessage), "System.Guid"),
                                   CreateMetadata("ModelSummaries", typeof(ModelSummaryMessage), "System.Guid"),
                                   CreateMetadata("Notifications", typeof(NotificationMessage), "System.Guid"),
                                   CreateMetadata("UserOrganizations", typeof(UserOrganizationMessage), "System.Guid"),
                                   CreateMetadata("Operations", typeof(OperationMessage), "System.Guid"),
                                   CreateMetadata("Plugins", typeof(PluginMessage), "System.Guid"),
                                   CreateMetadata("PluginSummaries", typeof(PluginSummaryMessage), "System.Guid"),
                                   CreateMetadata("ScheduledWorkflows", typeof(ScheduledWorkflowMessage), "System.Guid"),
                                   CreateMetadata("SpaceSecrets", typeof(SecretMessage), "System.Guid"),
                                   CreateMetadata("Permissions", typeof(PermissionMessage), "System.Guid"),
                                   CreateMetadata("UserSpaces", typeof(UserSpaceMessage), "System.Guid"),
                                   CreateMetadata("SystemSettings", typeof(SystemSettingMessage), "System.Guid"),
                                   CreateMetadata("TeamMembers", typeof(TeamMemberMessage), "System.Guid"),
                                   CreateMetadata("Toolsets", typeof(ToolsetMessage), "System.Guid"),
                                   CreateMetadata("ToolProviders", typeof(ToolProviderMessage), "System.Guid"),
                                   CreateMetadata("SpaceTools", typeof(ToolMessage), "System.Guid"),
                                   CreateMetadata("TasksAssignableToUser", typeof(UnassignedTask), "System.Guid"),
                                   CreateMetadata("TasksAssignedToUser", typeof(AssignedTask), "System.Guid"),
                                   ];
        }

        /// <summary>
        /// Describes one collection by its name, item type and key type, with the key type held
        /// both as its name string and as the Type resolved from it. All four properties are
        /// required and init-only, so an instance is complete once built and cannot change
        /// afterwards.
        /// </summary>
        public class CollectionMetadata
        {
            public required string CollectionName { get; init; }

            public required Type ItemType { get; init; } // Type of T

            public required string KeyTypeName { get; init; }  // Type of TKey

            /// <summary>
            /// Resolved from KeyTypeName by CreateMetadata; for example "System.Guid" gives
            /// typeof(Guid).
            /// </summary>
            public required Type KeyType { get; init; }
        }

        /// <summary>
        /// Resolves keyTypeName and packs the three arguments with the result into a
        /// CollectionMetadata; itemType is stored as given and not checked.
        /// </summary>
        private static CollectionMetadata CreateMetadata(string collectionName,
                                                         Type itemType,
                                                         string keyTypeName)
        {
            // With throwOnError set, Type.GetType throws for a name it cannot resolve rather than
            // returning null, so a misspelt key type name such as "System.Giud" stops the static
            // constructor.
            var keyType = Type.GetType(keyTypeName, throwOnError: true) ?? throw new ArgumentException($"Could not resolve keyTypeName. Type.GetType({keyTypeName}) returned null.");

            return new CollectionMetadata { CollectionName = collectionName, ItemType = itemType, KeyTypeName = keyTypeName, KeyType = keyType };
        }


        /// <summary>
        /// Holds the names as compile-time constants so callers can refer to a collection without
        /// repeating the string; each value equals its member name.
        /// </summary>
        internal static class Collections
        {
            internal const string OrganizationAgents = "OrganizationAgents";

            internal const string SpaceAgents = "SpaceAgents";

            internal const string UnitTestingMessages = "UnitTestingMessages";

            internal const string UnitTestingMessages2 = "UnitTestingMessages2";

            internal const string EventWorkflows = "EventWorkflows";

            internal const string RegisteredEvents = "RegisteredEvents";

            internal const string SpaceInvitations = "SpaceInvitations";

            internal const string DirectoryItems = "DirectoryItems";

            internal const string FileModels = "FileModels";

            internal const string HttpModels = "HttpModels";

            internal const string ModelSummaries = "ModelSummaries";

            internal const string Notifications = "Notifications";

            internal const string UserOrganizations = "UserOrganizations";

            internal const string Operations = "Operations";

            internal const string Plugins = "Plugins";

            internal const string PluginSummaries = "PluginSummaries";

            internal const string ScheduledWorkflows = "ScheduledWorkflows";

            internal const string SpaceSecrets = "SpaceSecrets";

            internal const string Permissions = "Permissions";

            internal const string UserSpaces = "UserSpaces";

            internal const string SystemSettings = "SystemSettings";

            internal const string TeamMembers = "TeamMembers";

            internal const string Toolsets = "Toolsets";

            internal const string ToolProviders = "ToolProviders";

            internal const string SpaceTools = "SpaceTools";

            internal const string TasksAssignableToUser = "TasksAssignableToUser";

            internal const string TasksAssignedToUser = "TasksAssignedToUser";
        }


        /// <summary>
        /// Returns the shared list itself, not a copy, so changes made through it are seen by every
        /// caller.
        /// </summary>
        public static List<CollectionMetadata> ConsoleCollections => consoleCollections;

    }
}
