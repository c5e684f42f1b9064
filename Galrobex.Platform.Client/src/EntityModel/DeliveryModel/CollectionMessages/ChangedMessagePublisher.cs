// ReSharper disable once CheckNamespace

// <startscope path="Galrobex.Platform.Client/EntityModel/DeliveryModel/CollectionMessages/ChangedMessagePublisher.cs" />
#nullable enable

using Calcium.Messaging;

namespace Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages
{

	/// <summary>
	/// Holds no fields, so each call depends only on its two arguments and any instance behaves the
	/// same as any other.
	/// </summary>
	public class ChangedMessagePublisher
	{
		/// <summary>
		/// Takes an event typed only as the interface and hands it to the messenger under its
		/// concrete class, so callers need not know which collection changed. A new
		/// ICollectionChangedEvent class needs its own case below, or this method throws for it.
		/// </summary>
		public void PublishOnThreadPool(ICollectionChangedEvent message, Calcium.Services.IMessenger messenger)
		{
			// The switch matches on the runtime type of message. Each pattern variable has the
			// concrete class as its static type, so the PublishOnThreadPool call in that case is
			// bound with the concrete event type rather than ICollectionChangedEvent, which is
			// what passing message directly would give.
			switch (message)
			{
				// The first case whose type matches wins. A case for a derived event class has to
				// come before its base class's case, since the compiler rejects a case already
				// covered by an earlier one.
				case OrganizationAgentsChangedEvent organizationAgentsChangedEvent:
					// Each break ends the case after one publish, so a matched event is published
					// once per call.
					messenger.PublishOnThreadPool(organizationAgentsChangedEvent);
					break;
				case SpaceAgentsChangedEvent spaceAgentsChangedEvent:
					messenger.PublishOnThreadPool(spaceAgentsChangedEvent);
					break;
				case UnitTestingMessagesChangedEvent unitTestingMessagesChangedEvent:
					messenger.PublishOnThreadPool(unitTestingMessagesChangedEvent);
					break;
				case UnitTestingMessages2ChangedEvent unitTestingMessages2ChangedEvent:
					messenger.PublishOnThreadPool(unitTestingMessages2ChangedEvent);
					break;
				case EventWorkflowsChangedEvent eventWorkflowsChangedEvent:
					messenger.PublishOnThreadPool(eventWorkflowsChangedEvent);
					break;
				case RegisteredEventsChangedEvent registeredEventsChangedEvent:
					messenger.PublishOnThreadPool(registeredEventsChangedEvent);
					break;
				case SpaceInvitationsChangedEvent spaceInvitationsChangedEvent:
					messenger.PublishOnThreadPool(spaceInvitationsChangedEvent);
					break;
				// This event is keyed by string while others are keyed by Guid, but dispatch
				// depends only on the event class, not on its type arguments.
				case DirectoryItemsChangedEvent directoryItemsChangedEvent:
					messenger.PublishOnThreadPool(directoryItemsChangedEvent);
					break;
				case FileModelsChangedEvent fileModelsChangedEvent:
					messenger.PublishOnThreadPool(fileModelsChangedEvent);
					break;
				case HttpModelsChangedEvent httpModelsChangedEvent:
					messenger.PublishOnThreadPool(httpModelsChangedEvent);
					break;
				case ModelSummariesChangedEvent modelSummariesChangedEvent:
					messenger.PublishOnThreadPool(modelSummariesChangedEvent);
					break;
				case NotificationsChangedEvent notificationsChangedEvent:
					messenger.PublishOnThreadPool(notificationsChangedEvent);
					break;
				case UserOrganizationsChangedEvent userOrganizationsChangedEvent:
					messenger.PublishOnThreadPool(userOrganizationsChangedEvent);
					break;
				case OperationsChangedEvent operationsChangedEvent:
					messenger.PublishOnThreadPool(operationsChangedEvent);
					break;
				case PluginsChangedEvent pluginsChangedEvent:
					messenger.PublishOnThreadPool(pluginsChangedEvent);
					break;
				case PluginSummariesChangedEvent pluginSummariesChangedEvent:
					messenger.PublishOnThreadPool(pluginSummariesChangedEvent);
					break;
				case ScheduledWorkflowsChangedEvent scheduledWorkflowsChangedEvent:
					messenger.PublishOnThreadPool(scheduledWorkflowsChangedEvent);
					break;
				case SpaceSecretsChangedEvent spaceSecretsChangedEvent:
					messenger.PublishOnThreadPool(spaceSecretsChangedEvent);
					break;
				case PermissionsChangedEvent permissionsChangedEvent:
					messenger.PublishOnThreadPool(permissionsChangedEvent);
					break;
				case UserSpacesChangedEvent userSpacesChangedEvent:
					messenger.PublishOnThreadPool(userSpacesChangedEvent);
					break;
				case SystemSettingsChangedEvent systemSettingsChangedEvent:
					messenger.PublishOnThreadPool(systemSettingsChangedEvent);
					break;
				case TeamMembersChangedEvent teamMembersChangedEvent:
					messenger.PublishOnThreadPool(teamMembersChangedEvent);
					break;
				case ToolsetsChangedEvent toolsetsChangedEvent:
					messenger.PublishOnThreadPool(toolsetsChangedEvent);
					break;
				case ToolProvidersChangedEvent toolProvidersChangedEvent:
					messenger.PublishOnThreadPool(toolProvidersChangedEvent);
					break;
				case SpaceToolsChangedEvent spaceToolsChangedEvent:
					messenger.PublishOnThreadPool(spaceToolsChangedEvent);
					break;
				case TasksAssignableToUserChangedEvent tasksAssignableToUserChangedEvent:
					messenger.PublishOnThreadPool(tasksAssignableToUserChangedEvent);
					break;
				case TasksAssignedToUserChangedEvent tasksAssignedToUserChangedEvent:
					messenger.PublishOnThreadPool(tasksAssignedToUserChangedEvent);
					break;
				default:
					// Reached by any event class with no case above, and nothing is published. For
					// example, an unlisted FooChangedEvent gives the message "Unknown
					// ICollectionChangedEvent type: FooChangedEvent", because nameof yields the
					// interface's short name and GetType().Name yields the runtime class's short
					// name.
					throw new ArgumentException($"Unknown {nameof(ICollectionChangedEvent)} type: {message.GetType().Name}");
			}
		}
	}

#nullable restore
// <endscope path="Galrobex.Platform.Client/EntityModel/DeliveryModel/CollectionMessages/ChangedMessagePublisher.cs" />
}
