/*
 * Part of the server stand-in: the whole server state, kept in memory for the life of the
 * process. It holds the system's identity and setup state, the required settings, users and their
 * pending registrations, access and refresh tokens, organizations and spaces with their members,
 * the entities of their collections (models, agents, plugins, toolsets...) as the messages the
 * client reads, each user's notifications and space invitations (kept the same way, with the
 * user's id as their scope), the system settings, the telemetry events recorded from the calls
 * served and the folder that holds the spaces' files. Every member is used under the Sync lock.
 */
using System.Security.Cryptography;
using Galrobex.Platform.AgentsModel;
using Galrobex.Platform.AnonymousUserModel;
using Galrobex.Platform.ConfigurationManagement;
using Galrobex.Platform.EntityModel;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.NotificationModel;
using Galrobex.Platform.NotificationModel.CollectionMessages;
using Galrobex.Platform.RegisteredUserModel;
using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Platform.SettingsModel;
using Galrobex.Platform.SettingsModel.RpcMessages;
using Galrobex.Platform.SystemModel;
using Galrobex.Platform.SystemModel.RpcMessages;
using Galrobex.Platform.Telemetry;
using Galrobex.Platform.Telemetry.RpcTelemetryService;
using Galrobex.Platform.PluginManagement.CollectionMessages;
using Galrobex.Platform.Tooling.CollectionMessages;

namespace Galrobex.ServerStandIn;

public class User
{
	public required Guid PublicId { get; init; }
	public required string Username { get; init; }
	public required string EmailAddress { get; init; }
	public required byte[] PasswordHash { get; init; }
	public required string GivenName { get; init; }
	public string? Surname { get; init; }
	public bool IsSystemOwner { get; set; }

	public UserActor ToActor() => new() { PublicId = PublicId, Username = Username };
}

public record PendingRegistration(NewUserInfo NewUser, string ShortCode);

public record RefreshGrant(Guid UserId, Guid InstallationId);

public class Organization
{
	public required Guid PublicId { get; init; }
	public required string Name { get; init; }
	public Dictionary<Guid, OrganizationRoleId> Members { get; } = [];
}

public class Space
{
	public required Guid PublicId { get; init; }
	public required string Name { get; init; }
	public required Guid OrganizationId { get; init; }
	public required DateTime CreationDate { get; init; }
	public Dictionary<Guid, SpaceRoleId> Members { get; } = [];
}

public class Store
{
	public static readonly Guid OrganizationNameSettingId = Guid.Parse("5d0f2a3c-7e4b-4f61-9a8e-2b6c1d7e9f40");

	public object Sync { get; } = new();
	public Guid SystemId { get; } = Guid.NewGuid();
	public DateTime CreationDate { get; } = DateTime.UtcNow;
	public Guid SetupKey { get; } = Guid.NewGuid();
	public bool RequiredSettingsSaved { get; set; }
	public Guid? OwnerId { get; set; }
	public Dictionary<Guid, SettingValueMessage> SettingValues { get; } = [];
	public List<User> Users { get; } = [];
	public Dictionary<string, PendingRegistration> PendingRegistrations { get; } = new(StringComparer.OrdinalIgnoreCase);
	public Dictionary<string, RefreshGrant> AccessTokens { get; } = [];
	public Dictionary<string, RefreshGrant> RefreshTokens { get; } = [];
	public Dictionary<Guid, Organization> Organizations { get; } = [];
	public Dictionary<Guid, Space> Spaces { get; } = [];
	public List<TelemetryEventMessage> TelemetryEvents { get; } = [];

	/// <summary>
	/// The folder under which each space's files are kept, in a folder named after the space.
	/// </summary>
	public string StorageFolder { get; set; } = string.Empty;

	public string SpaceFolder(Guid spaceId) => Path.Combine(StorageFolder, spaceId.ToString("N"));

	/// <summary>
	/// The chat conversations by their ids, each with the space it belongs to.
	/// </summary>
	public Dictionary<Guid, (Guid SpaceId, Galrobex.Inferencing.ConversationModel.Conversation Conversation)> Conversations { get; } = [];

	/// <summary>
	/// The schedules that agents made, by the ids of their schedule items.
	/// </summary>
	public Dictionary<Guid, ScheduledWork> Schedules { get; } = [];

	/// <summary>
	/// The spaces in the order they were first given a number; a space's number (from 1) is the
	/// int id the plugins know it by.
	/// </summary>
	public List<Guid> SpaceNumbers { get; } = [];

	public int SpaceNumber(Guid spaceId)
	{
		if (!SpaceNumbers.Contains(spaceId))
			SpaceNumbers.Add(spaceId);
		return SpaceNumbers.IndexOf(spaceId) + 1;
	}

	/// <summary>
	/// The messages of each collection of each space or organization, by their ids, in the order
	/// they were added.
	/// </summary>
	public Dictionary<(string Collection, Guid ScopeId), Dictionary<Guid, object>> Entities { get; } = [];

	/// <summary>
	/// The values of the spaces' text secrets, by secret id; the client never reads them back.
	/// </summary>
	public Dictionary<Guid, string> SecretValues { get; } = [];

	/// <summary>
	/// The settings that first-run setup asks for: the name of the organization the owner starts.
	/// </summary>
	public List<SystemSettingDefinitionMessage> RequiredSettingDefinitions { get; } =
	[
		new()
		{
			PublicId = OrganizationNameSettingId,
			Name = "Organization name",
			Description = "The name of the organization that the owner account starts in.",
			SettingTypeId = SettingTypeId.StringValue,
			Encrypted = false,
			SettingCategoryPublicId = SystemSettingCategories.OrganizationCategory.PublicId,
			DefaultValue = new() { SettingTypeId = SettingTypeId.StringValue, StringValue = string.Empty },
			PolicyMessage = new() { TextPolicyPolicy = new() { LengthMin = 1, LengthMax = 64, NullAllowed = false } },
		},
	];

	/// <summary>
	/// The settings that the system's owner changes later, beside the required ones.
	/// </summary>
	public List<SystemSettingDefinitionMessage> SystemSettingDefinitions { get; } =
	[
		IntSetting("3c4f1a8e-52d7-4b0e-9f3a-6e1d2c7b8a90", SharedResources.SystemSetting_Application_ApplicationHeartbeatIntervalMS_Name,
			SharedResources.SystemSetting_Application_ApplicationHeartbeatIntervalMS_Description, SystemSettingCategories.ApplicationCategory, 30000, 1000, 600000),
		IntSetting("8a2d6c4e-1f3b-4e5a-b7c9-0d2e4f6a8b1c", SharedResources.SystemSetting_Organization_OrganizationUserCountMax_Name,
			SharedResources.SystemSetting_Organization_OrganizationUserCountMax_Description, SystemSettingCategories.OrganizationCategory, 100, 1, 100000),
		IntSetting("5e7a9c1b-3d5f-4a7b-8c9d-1e3f5a7b9c2d", SharedResources.SystemSetting_Inferencing_ApiCallRoundsLimit_Name,
			SharedResources.SystemSetting_Inferencing_ApiCallRoundsLimit_Description, SystemSettingCategories.InferencingCategory, 10, 1, 100),
	];

	static SystemSettingDefinitionMessage IntSetting(string id, string name, string description, CategoryDefinition category, int value, int min, int max) => new()
	{
		PublicId = Guid.Parse(id),
		Name = name,
		Description = description,
		SettingTypeId = SettingTypeId.IntValue,
		Encrypted = false,
		SettingCategoryPublicId = category.PublicId,
		DefaultValue = new() { SettingTypeId = SettingTypeId.IntValue, IntValue = value },
		PolicyMessage = new() { RangeIntPolicy = new() { StartInclusive = min, EndInclusive = max, NullAllowed = false } },
	};

	/// <summary>
	/// Every system setting with its value: the required ones and the others.
	/// </summary>
	public IEnumerable<SystemSettingMessage> SystemSettings() =>
		RequiredSettingDefinitions.Concat(SystemSettingDefinitions).Select(definition => new SystemSettingMessage
		{
			SettingDefinition = definition,
			SettingValue = SettingValues.GetValueOrDefault(definition.PublicId) ?? definition.DefaultValue,
		});

	public SetupStagesRemaining SetupStagesRemaining => OwnerId != null ? SetupStagesRemaining.None : SetupStagesRemaining.All;

	public static byte[] Hash(string password) => SHA256.HashData(System.Text.Encoding.UTF8.GetBytes(password));

	public static string NewToken() => Convert.ToBase64String(RandomNumberGenerator.GetBytes(32));

	/// <summary>
	/// The page at the zero-based index of the given size, out of items already in their order.
	/// An index past the last page, or below the first, is clamped to it, as the client expects.
	/// </summary>
	public static EntityPage<T> Page<T>(List<T> items, long index, long size)
	{
		long pageCount = (items.Count + size - 1) / size;
		index = Math.Clamp(index, 0, Math.Max(pageCount - 1, 0));
		return new()
		{
			PageIndexZeroBased = index,
			PageCount = pageCount,
			ItemCountInTotal = items.Count,
			ItemsPerPage = size,
			Items = items.Skip((int)(index * size)).Take((int)size).ToList(),
		};
	}

	public User? FindUser(string usernameOrEmail) =>
		Users.FirstOrDefault(u => string.Equals(u.Username, usernameOrEmail, StringComparison.OrdinalIgnoreCase)
			|| string.Equals(u.EmailAddress, usernameOrEmail, StringComparison.OrdinalIgnoreCase));

	/// <summary>
	/// The user whose access token the call carries, or an unauthenticated failure. The header may
	/// come twice after the client retries a call, so the first value counts.
	/// </summary>
	public (Guid UserId, Guid InstallationId) Caller(ProtoBuf.Grpc.CallContext context)
	{
		string? header = context.ServerCallContext?.RequestHeaders.FirstOrDefault(h => h.Key == "authorization")?.Value;
		string token = header?.Split(',')[0].Trim() is { } value && value.StartsWith("Bearer ") ? value["Bearer ".Length..] : string.Empty;

		lock (Sync)
		{
			return AccessTokens.TryGetValue(token, out var grant) ? (grant.UserId, grant.InstallationId) : throw Errors.Unauthenticated();
		}
	}

	/// <summary>
	/// The entities of a space's or an organization's collection, made empty on first use.
	/// </summary>
	public Dictionary<Guid, object> Items(string collection, Guid scopeId)
	{
		if (!Entities.TryGetValue((collection, scopeId), out var items))
			Entities[(collection, scopeId)] = items = [];
		return items;
	}

	/// <summary>
	/// A new unread notification in the user's "Notifications", from the sender about the space.
	/// </summary>
	public Guid Notify(Guid userId, NotificationSenderMessage sender, Guid spaceId, string subject, string body)
	{
		var notification = new NotificationMessage
		{
			PublicId = Guid.NewGuid(),
			Subject = subject,
			Body = body,
			Archived = false,
			CreationDate = DateTime.UtcNow,
			DispatchDate = DateTime.UtcNow,
			SendAttemptCount = 1,
			ReadingStatus = ReadingStatusId.Unread,
			Sender = sender,
			NotificationScope = new NotificationScopeMessage { EntityTypeId = NotificationScopeEntityTypeId.Space, EntityPublicId = spaceId },
		};
		Items("Notifications", userId)[notification.PublicId] = notification;
		return notification.PublicId;
	}

	/// <summary>
	/// A user as the sender of a notification.
	/// </summary>
	public static NotificationSenderMessage SenderOf(User user) => new()
	{
		PublicId = user.PublicId,
		Username = user.Username,
		UserTypeId = UserTypeId.Human,
		Account = new NotificationAccountMessage { GivenName = user.GivenName, Surname = user.Surname ?? string.Empty },
	};

	/// <summary>
	/// Notes a telemetry event of the kind, made now.
	/// </summary>
	public void Record(TelemetryDefinitionId kind, Guid? guid1 = null, string? string1 = null, Guid? guid2 = null) =>
		TelemetryEvents.Add(new TelemetryEventMessage { TelemetryDefinitionId = kind, CreatedOn = DateTime.UtcNow, Guid1 = guid1, String1 = string1, Guid2 = guid2 });

	/// <summary>
	/// Gives a new organization what its members cannot create themselves: its agent, named after
	/// it in the letters and digits an agent's name allows and on no model yet, its toolset with
	/// two access keys, and the plugins.
	/// </summary>
	public void StartOrganization(Organization organization)
	{
		var agent = new OrganizationAgentMessage
		{
			PublicId = Guid.NewGuid(),
			Username = new string(organization.Name.Where(char.IsAsciiLetterOrDigit).Take(27).ToArray()) + "Agent",
			TemperatureFloat = 0,
			Persona = $"The agent of {organization.Name}.",
			Instructions = string.Empty,
			CompetencyProfile = new CompetencyProfileMessage { Summary = string.Empty },
		};
		Items("OrganizationAgents", organization.PublicId)[agent.PublicId] = agent;

		var toolset = new ToolsetMessage { ToolsetExternalId = Guid.NewGuid(), AccessKey1 = Guid.NewGuid(), AccessKey2 = Guid.NewGuid(), Tools = [] };
		Items("Toolsets", organization.PublicId)[toolset.ToolsetExternalId] = toolset;

		foreach (var plugin in PluginService.Catalog())
		{
			Items("Plugins", organization.PublicId)[plugin.PluginPublicId] = plugin;
			Items("PluginSummaries", organization.PublicId)[plugin.PluginPublicId] = new PluginSummaryMessage
			{
				PluginPublicId = plugin.PluginPublicId,
				PluginName = plugin.PluginName,
				PluginNameForStringParser = plugin.PluginNameForStringParser,
				Description = plugin.Description,
			};
		}
	}

	/// <summary>
	/// The organization, when the user is one of its members; else a permission failure.
	/// </summary>
	public Organization OrganizationOf(Guid userId, Guid organizationId) =>
		Organizations.TryGetValue(organizationId, out var organization) && organization.Members.ContainsKey(userId)
			? organization : throw Errors.PermissionDenied();

	/// <summary>
	/// The space, when the user is one of its members; else a permission failure.
	/// </summary>
	public Space SpaceOf(Guid userId, Guid spaceId) =>
		Spaces.TryGetValue(spaceId, out var space) && space.Members.ContainsKey(userId)
			? space : throw Errors.PermissionDenied();

	/// <summary>
	/// An entity of a space's collection with the space, when the user is a member of that space;
	/// else a not-found failure.
	/// </summary>
	public (Space Space, T Item) InSpaceOf<T>(Guid userId, string collection, Guid id) where T : class =>
		Spaces.Values.Where(s => s.Members.ContainsKey(userId))
			.Select(s => (s, Items(collection, s.PublicId).GetValueOrDefault(id) as T))
			.FirstOrDefault(p => p.Item2 != null) is ({ } space, { } item)
			? (space, item) : throw Errors.NotFound("The item does not exist.");

	/// <summary>
	/// Issues a fresh access and refresh token pair for the user on this installation.
	/// </summary>
	public (string Access, string Refresh) IssueTokens(Guid userId, Guid installationId)
	{
		string access = NewToken();
		string refresh = NewToken();
		AccessTokens[access] = new RefreshGrant(userId, installationId);
		RefreshTokens[refresh] = new RefreshGrant(userId, installationId);
		return (access, refresh);
	}

	/// <summary>
	/// Ends every token of the user on this installation.
	/// </summary>
	public void RevokeTokens(Guid userId, Guid installationId)
	{
		var grant = new RefreshGrant(userId, installationId);
		foreach (var refresh in RefreshTokens.Where(p => p.Value == grant).Select(p => p.Key).ToList())
			RefreshTokens.Remove(refresh);

		foreach (var access in AccessTokens.Where(p => p.Value == grant).Select(p => p.Key).ToList())
			AccessTokens.Remove(access);
	}
}
