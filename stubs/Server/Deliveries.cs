/*
 * Part of the server stand-in: the entity delivery hub. Each client (by its ClientId) has one
 * open delivery stream, fed from an outbox. Opening a stream sends a reset of every named
 * collection for the client's user; associating with a space or an organization resends that
 * scope's collections; a change of the store sends the items it touches, as added or replaced or
 * as removed, to the clients associated with the space or organization they belong to or to the
 * streams of their user, so screens that show a removed item close; collections made from other
 * state (spaces, permissions, members) are resent whole to the users concerned. Signing out ends
 * the user's streams as unauthenticated, so the client asks for a new sign-in.
 */
using System.Collections;
using System.Threading.Channels;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;
using Galrobex.Platform.IsolatedStorageModel;
using Galrobex.Platform.OrganizationModel;
using Galrobex.Platform.OrganizationModel.CollectionMessages;
using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Platform.Security.PermissionsModel.CollectionMessages;
using Galrobex.Platform.SpaceModel;
using Galrobex.Platform.SpaceModel.UserSpacesModel.CollectionMessages;
using Galrobex.Platform.TeamModel.CollectionMessages;
using Grpc.Core;

namespace Galrobex.ServerStandIn;

public class Deliveries(Store store)
{
	public static readonly string[] SpaceCollections =
		["SpaceAgents", "EventWorkflows", "RegisteredEvents", "DirectoryItems", "Operations", "ScheduledWorkflows", "SpaceSecrets", "TeamMembers", "SpaceTools"];

	public static readonly string[] OrganizationCollections =
		["OrganizationAgents", "FileModels", "HttpModels", "ModelSummaries", "Plugins", "PluginSummaries", "Toolsets", "ToolProviders"];

	static readonly PermissionCategories permissionCategories = new();

	class DeliveryClient
	{
		public Guid UserId;
		public Guid InstallationId;
		public Guid? SpaceId;
		public Guid? OrganizationId;
		public Channel<CollectionChangedMessage>? Outbox;
	}

	readonly Dictionary<Guid, DeliveryClient> clients = [];

	/// <summary>
	/// Starts a client's stream with a reset of every collection; an earlier stream of the same
	/// client ends.
	/// </summary>
	public ChannelReader<CollectionChangedMessage> Open(Guid clientId, (Guid UserId, Guid InstallationId) caller)
	{
		lock (store.Sync)
		{
			var client = ClientFor(clientId, caller);
			client.Outbox?.Writer.TryComplete();
			client.Outbox = Channel.CreateUnbounded<CollectionChangedMessage>();
			Send(client, typeof(KnownCollection).GetProperties().Where(p => p.PropertyType.IsGenericType).Select(p => p.Name));
			return client.Outbox.Reader;
		}
	}

	/// <summary>
	/// Resends the space's or the organization's collections after the client changes scope; no
	/// scope empties them.
	/// </summary>
	public void Associate(Guid clientId, (Guid UserId, Guid InstallationId) caller, bool space, Guid? scopeId)
	{
		lock (store.Sync)
		{
			var client = ClientFor(clientId, caller);
			if (space)
				client.SpaceId = scopeId;
			else
				client.OrganizationId = scopeId;
			Send(client, space ? SpaceCollections : OrganizationCollections);
		}
	}

	/// <summary>
	/// Resends the named collections of a space or an organization to the clients associated with
	/// it. Call under store.Sync.
	/// </summary>
	public void Changed(Guid scopeId, params string[] names)
	{
		foreach (var client in clients.Values.Where(c => c.SpaceId == scopeId || c.OrganizationId == scopeId))
			Send(client, names);
	}

	/// <summary>
	/// Sends the given items of the named collections of a space or an organization to the clients
	/// associated with it, or of a user to the user's streams: those the scope holds as added or
	/// replaced, the others as removed, so the rest of the collection (and the rows ticked in it)
	/// stays as it is, and the screens that show a removed item close. Call under store.Sync.
	/// </summary>
	public void Changed(Guid scopeId, IEnumerable<Guid> ids, params string[] names)
	{
		foreach (var name in names)
		{
			var items = store.Items(name, scopeId);
			var held = ids.Where(items.ContainsKey).Select(id => items[id]).ToList();
			var gone = ids.Where(id => !items.ContainsKey(id)).ToHashSet();
			foreach (var client in clients.Values.Where(c => c.SpaceId == scopeId || c.OrganizationId == scopeId || c.UserId == scopeId))
			{
				if (held.Count > 0)
					client.Outbox?.Writer.TryWrite(new CollectionChangedMessage { CollectionName = name, AddOrReplaceEntitiesMessage = new AddOrReplaceEntitiesMessage { KnownCollection = Reset(name, held).ResetItemsMessage!.KnownCollection! } });
				if (gone.Count > 0)
					client.Outbox?.Writer.TryWrite(new CollectionChangedMessage { CollectionName = name, RemoveItemsMessage = new RemoveItemsMessage { Ids = new IdsMessage(gone) } });
			}
		}
	}

	/// <summary>
	/// Resends the named collections to every stream of the given users. Call under store.Sync.
	/// </summary>
	public void Resend(IEnumerable<Guid> userIds, params string[] names)
	{
		var users = userIds.ToHashSet();
		foreach (var client in clients.Values.Where(c => users.Contains(c.UserId)))
			Send(client, names);
	}

	/// <summary>
	/// The space that the user's client on the installation is associated with, for the calls
	/// that name no space. Call under store.Sync.
	/// </summary>
	public Guid? SpaceOf(Guid userId, Guid installationId) =>
		clients.Values.LastOrDefault(c => c.UserId == userId && c.InstallationId == installationId && c.SpaceId != null)?.SpaceId;

	/// <summary>
	/// Ends the user's streams with the invalid-tokens error, so the client stops listening and
	/// asks for a new sign-in. Call under store.Sync.
	/// </summary>
	public void EndStreams(Guid userId)
	{
		foreach (var client in clients.Values.Where(c => c.UserId == userId))
		{
			client.Outbox?.Writer.TryComplete(Errors.InvalidTokens());
			client.Outbox = null;
		}
	}

	/// <summary>
	/// The client's entry, made afresh when the client id is new or now signed in as another user.
	/// </summary>
	DeliveryClient ClientFor(Guid clientId, (Guid UserId, Guid InstallationId) caller)
	{
		if (!clients.TryGetValue(clientId, out var client) || client.UserId != caller.UserId)
			clients[clientId] = client = new DeliveryClient { UserId = caller.UserId, InstallationId = caller.InstallationId };
		return client;
	}

	void Send(DeliveryClient client, IEnumerable<string> names)
	{
		foreach (var name in names)
			client.Outbox?.Writer.TryWrite(Reset(name, ItemsFor(client, name)));
	}

	/// <summary>
	/// The user's organizations, spaces, permissions, notifications and invitations, the system
	/// settings for the system's owner, and the entities of the space or the organization the
	/// client is associated with: its members and the files of its storage folder among them.
	/// </summary>
	IEnumerable<object> ItemsFor(DeliveryClient client, string name)
	{
		switch (name)
		{
			case "UserOrganizations":
				return store.Organizations.Values.Where(o => o.Members.ContainsKey(client.UserId)).Select(o => new UserOrganizationMessage
				{
					Organization = new OrganizationMessage { PublicId = o.PublicId, Name = o.Name, StateId = OrganizationStateId.Enabled },
					RoleId = o.Members[client.UserId],
				});
			case "UserSpaces":
				return store.Spaces.Values.Where(s => s.Members.ContainsKey(client.UserId)).Select(s => new UserSpaceMessage
				{
					Space = new SpaceMessage { SpacePublicId = s.PublicId, SpaceName = s.Name, OrganizationPublicId = s.OrganizationId, CreationDate = s.CreationDate },
				});
			case "Permissions":
				return PermissionsOf(client.UserId);
			case "Notifications" or "SpaceInvitations":
				return store.Items(name, client.UserId).Values;
			case "SystemSettings":
				return store.Users.Any(u => u.PublicId == client.UserId && u.IsSystemOwner) ? store.SystemSettings() : [];
			case "TeamMembers" when client.SpaceId is { } spaceId && store.Spaces.TryGetValue(spaceId, out var space):
				return store.Users.Where(u => space.Members.ContainsKey(u.PublicId)).Select(u => new TeamMemberMessage
				{
					UserPublicId = u.PublicId,
					UserName = u.Username,
					GivenName = u.GivenName,
					Surname = u.Surname ?? string.Empty,
					LanguageId = null,
					TimeZoneId = null,
					CompetencyProfile = new CompetencyProfileMessage { GlobalCompetencySummary = string.Empty, SpaceCompetencySummary = string.Empty, OverridesGlobalProfile = false },
				});
			case "DirectoryItems" when client.SpaceId is { } spaceId && Directory.Exists(store.SpaceFolder(spaceId)):
				string folder = store.SpaceFolder(spaceId);
				return new DirectoryInfo(folder).EnumerateFileSystemInfos("*", SearchOption.AllDirectories).OrderBy(i => i.FullName, StringComparer.Ordinal)
					.Select(i => i is FileInfo file ? file.ToDirectoryItemMessage(folder) : ((DirectoryInfo)i).ToDirectoryItemMessage(folder));
		}

		Guid? scopeId = SpaceCollections.Contains(name) ? client.SpaceId : OrganizationCollections.Contains(name) ? client.OrganizationId : null;
		return scopeId is { } id ? store.Items(name, id).Values : [];
	}

	/// <summary>
	/// One permission message for the system, each organization and each space of the user, with
	/// the decisions that the platform's permission table gives the user's role there.
	/// </summary>
	IEnumerable<PermissionMessage> PermissionsOf(Guid userId)
	{
		var user = store.Users.FirstOrDefault(u => u.PublicId == userId);
		if (user?.IsSystemOwner == true)
			yield return Permission(store.SystemId, permissionCategories.SystemCategories.SelectMany(c => c.GetAssignmentsForRole(SystemRoleId.Owner)).Select(a => (a.permission.PublicId, a.assignment)));

		foreach (var organization in store.Organizations.Values.Where(o => o.Members.ContainsKey(userId)))
			yield return Permission(organization.PublicId, permissionCategories.OrganizationCategories.SelectMany(c => c.GetAssignmentsForRole(organization.Members[userId])).Select(a => (a.permission.PublicId, a.assignment)));

		foreach (var space in store.Spaces.Values.Where(s => s.Members.ContainsKey(userId)))
			yield return Permission(space.PublicId, permissionCategories.SpaceCategories.SelectMany(c => c.GetAssignmentsForRole(space.Members[userId])).Select(a => (a.permission.PublicId, a.assignment)));
	}

	static PermissionMessage Permission(Guid entityId, IEnumerable<(Guid PermissionId, PermissionDecision Decision)> decisions) => new()
	{
		EntityPublicId = entityId,
		PermissionDecisions = decisions.GroupBy(d => d.PermissionId).ToDictionary(g => g.Key, g => g.First().Decision),
	};

	/// <summary>
	/// A reset of the named collection to the given items; no items empties it.
	/// </summary>
	static CollectionChangedMessage Reset(string name, IEnumerable<object> items)
	{
		var collection = new KnownCollection();
		var property = typeof(KnownCollection).GetProperty(name)!;
		var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(property.PropertyType.GetGenericArguments()[0]))!;
		foreach (var item in items)
			list.Add(item);

		if (list.Count > 0)
			property.SetValue(collection, list);

		return new CollectionChangedMessage { CollectionName = name, ResetItemsMessage = new ResetItemsMessage { KnownCollection = collection } };
	}
}
