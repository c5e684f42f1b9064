/*
 * The presence checks of the space's views: each shows its view when the permission decisions of
 * the current space (or its organization, or the system) allow the right that the view needs.
 */
using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Platform.Security.PermissionsModel.CollectionMessages;
using Galrobex.Platform.Security.ViewPresence;

namespace Galrobex.Platform.UI.ViewPresence;

/// <summary>Shows the agents view when agent read is allowed.</summary>
public class AgentsPresence : IPresenceEvaluator<AgentsVM>
{
	private readonly SpacePresenceUtility utility = new();

	public Task<bool> IsPresentAsync(IReadOnlyDictionary<Guid, PermissionMessage> entityPermissions)
	{
		try
		{
			return Task.FromResult(utility.IsPresent(entityPermissions, Permissions.Space.Agent.Read.PublicId));
		}
		catch (Exception ex)
		{
			return Task.FromException<bool>(ex);
		}
	}
}

/// <summary>Shows the custom toolset editor when toolset read is allowed.</summary>
public class ToolsetEditorPresence : IPresenceEvaluator<ToolsetEditorVM>
{
	private readonly SpacePresenceUtility utility = new();

	public Task<bool> IsPresentAsync(IReadOnlyDictionary<Guid, PermissionMessage> entityPermissions)
	{
		try
		{
			return Task.FromResult(utility.IsPresent(entityPermissions, Permissions.Space.Toolset.Read.PublicId));
		}
		catch (Exception ex)
		{
			return Task.FromException<bool>(ex);
		}
	}
}

/// <summary>Shows the agent tools view when agent tool read in the organization is allowed.</summary>
public class AgentToolsPresence : IPresenceEvaluator<AgentToolsVM>
{
	private readonly OrganizationPresenceUtility utility = new();

	public Task<bool> IsPresentAsync(IReadOnlyDictionary<Guid, PermissionMessage> entityPermissions)
	{
		try
		{
			return Task.FromResult(utility.IsPresent(entityPermissions, Permissions.Organization.AgentTool.Read.PublicId));
		}
		catch (Exception ex)
		{
			return Task.FromException<bool>(ex);
		}
	}
}

/// <summary>Shows the chat view when chat access is allowed.</summary>
public class ChatPresence : IPresenceEvaluator<ChatVM>
{
	private readonly SpacePresenceUtility utility = new();

	public Task<bool> IsPresentAsync(IReadOnlyDictionary<Guid, PermissionMessage> entityPermissions)
	{
		try
		{
			return Task.FromResult(utility.IsPresent(entityPermissions, Permissions.Space.Chat.Access.PublicId));
		}
		catch (Exception ex)
		{
			return Task.FromException<bool>(ex);
		}
	}
}

/// <summary>Shows the product engineer view when access to internal tools is allowed.</summary>
public class ProductEngineerPresence : IPresenceEvaluator<ProductEngineerVM>
{
	private readonly SystemPresenceUtility utility = new();

	public Task<bool> IsPresentAsync(IReadOnlyDictionary<Guid, PermissionMessage> entityPermissions)
		=> utility.IsPresentAsync(entityPermissions, Permissions.System.Development.AccessInternalTools.PublicId);
}

/// <summary>Shows the developer view when access to public tools is allowed.</summary>
public class DeveloperPresence : IPresenceEvaluator<DeveloperVM>
{
	private readonly SystemPresenceUtility utility = new();

	public Task<bool> IsPresentAsync(IReadOnlyDictionary<Guid, PermissionMessage> entityPermissions)
		=> utility.IsPresentAsync(entityPermissions, Permissions.System.Development.AccessPublicTools.PublicId);
}

/// <summary>Shows the registered events view when event read is allowed.</summary>
public class RegisteredEventsPresence : IPresenceEvaluator<RegisteredEventsVM>
{
	private readonly SpacePresenceUtility utility = new();

	public Task<bool> IsPresentAsync(IReadOnlyDictionary<Guid, PermissionMessage> entityPermissions)
	{
		try
		{
			return Task.FromResult(utility.IsPresent(entityPermissions, Permissions.Space.Event.Read.PublicId));
		}
		catch (Exception ex)
		{
			return Task.FromException<bool>(ex);
		}
	}
}

/// <summary>Shows the model endpoints view when model read in the organization is allowed.</summary>
public class ModelsPresence : IPresenceEvaluator<ModelsVM>
{
	private readonly OrganizationPresenceUtility utility = new();

	public Task<bool> IsPresentAsync(IReadOnlyDictionary<Guid, PermissionMessage> entityPermissions)
	{
		try
		{
			return Task.FromResult(utility.IsPresent(entityPermissions, Permissions.Organization.Model.Read.PublicId));
		}
		catch (Exception ex)
		{
			return Task.FromException<bool>(ex);
		}
	}
}

/// <summary>Shows the operations view when operation read is allowed.</summary>
public class OperationsPresence : IPresenceEvaluator<OperationsVM>
{
	private readonly SpacePresenceUtility utility = new();

	public Task<bool> IsPresentAsync(IReadOnlyDictionary<Guid, PermissionMessage> entityPermissions)
	{
		try
		{
			return Task.FromResult(utility.IsPresent(entityPermissions, Permissions.Space.Operation.Read.PublicId));
		}
		catch (Exception ex)
		{
			return Task.FromException<bool>(ex);
		}
	}
}

/// <summary>Shows the scheduled workflows view when schedule read is allowed.</summary>
public class ScheduleItemsPresence : IPresenceEvaluator<ScheduleItemsVM>
{
	private readonly SpacePresenceUtility utility = new();

	public Task<bool> IsPresentAsync(IReadOnlyDictionary<Guid, PermissionMessage> entityPermissions)
	{
		try
		{
			return Task.FromResult(utility.IsPresent(entityPermissions, Permissions.Space.Schedule.Read.PublicId));
		}
		catch (Exception ex)
		{
			return Task.FromException<bool>(ex);
		}
	}
}

/// <summary>Shows the secrets view when secret read is allowed.</summary>
public class SecretsPresence : IPresenceEvaluator<SecretsVM>
{
	private readonly SpacePresenceUtility utility = new();

	public Task<bool> IsPresentAsync(IReadOnlyDictionary<Guid, PermissionMessage> entityPermissions)
	{
		try
		{
			return Task.FromResult(utility.IsPresent(entityPermissions, Permissions.Space.Secret.Read.PublicId));
		}
		catch (Exception ex)
		{
			return Task.FromException<bool>(ex);
		}
	}
}
