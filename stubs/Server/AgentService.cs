/*
 * Part of the server stand-in: the agents of a space and of an organization. A member of a space
 * adds agents to it on one of its organization's models, updates the properties a request flags
 * and deletes them; a member of an organization sets or clears its agent's model.
 */
using Galrobex.Platform.AgentsModel;
using Galrobex.Platform.AgentsModel.RpcAgentService;
using Galrobex.Platform.ModelManagement.CollectionMessages;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.Tooling.CollectionMessages;
using ProtoBuf.Grpc;

namespace Galrobex.ServerStandIn;

public class AgentService(Store store, Deliveries deliveries) : IAgentService
{
	public Task<AddAgentToSpaceResponse> AddAgentToSpace(AddAgentToSpaceRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			var space = store.SpaceOf(userId, request.SpacePublicId);
			CheckUsername(space, request.AgentUsername, null);
			var agent = new SpaceAgentMessage
			{
				PublicId = Guid.NewGuid(),
				Username = request.AgentUsername,
				HttpModel = Model(space.OrganizationId, request.ModelPublicId),
				TemperatureFloat = request.TemperatureFloatBetween0And1Inclusive,
				Persona = request.Persona,
				Instructions = request.Instructions,
				CompetencyProfile = new CompetencyProfileMessage { Summary = string.Empty },
				SpaceCompetencyProfile = request.SpaceCompetencyProfile,
			};
			store.Items("SpaceAgents", space.PublicId)[agent.PublicId] = agent;
			deliveries.Changed(space.PublicId, [agent.PublicId], "SpaceAgents");

			return Task.FromResult(new AddAgentToSpaceResponse { SpaceAgent = agent });
		}
	}

	public Task<UpdateSpaceAgentResponse> UpdateSpaceAgent(UpdateSpaceAgentRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			var space = store.SpaceOf(userId, request.SpacePublicId);
			if (store.Items("SpaceAgents", space.PublicId).GetValueOrDefault(request.AgentPublicId) is not SpaceAgentMessage agent)
				throw Errors.NotFound("The agent does not exist.");

			var flags = request.Flags;
			if (flags.HasFlag(SpaceAgentPropertyFlags.Username))
			{
				CheckUsername(space, request.Username ?? string.Empty, agent.PublicId);
				agent.Username = request.Username!;
			}
			if (flags.HasFlag(SpaceAgentPropertyFlags.ModelPublicId) && request.ModelPublicId is { } modelId)
				agent.HttpModel = Model(space.OrganizationId, modelId);
			if (flags.HasFlag(SpaceAgentPropertyFlags.Persona))
				agent.Persona = request.Persona ?? string.Empty;
			if (flags.HasFlag(SpaceAgentPropertyFlags.Instructions))
				agent.Instructions = request.Instructions ?? string.Empty;
			if (flags.HasFlag(SpaceAgentPropertyFlags.TemperatureFloatBetween0And1Inclusive) && request.TemperatureFloatBetween0And1Inclusive is { } temperature)
				agent.TemperatureFloat = temperature;
			// A blanked profile comes as none, and clears the space's profile.
			if (flags.HasFlag(SpaceAgentPropertyFlags.SpaceCompetencyProfile))
				agent.SpaceCompetencyProfile = request.SpaceCompetencyProfile ?? new SpaceCompetencyProfileMessage { Summary = string.Empty, OverridesGlobalProfile = false };

			deliveries.Changed(space.PublicId, [agent.PublicId], "SpaceAgents");
		}

		return Task.FromResult(new UpdateSpaceAgentResponse());
	}

	public Task<UpdateOrganizationAgentResponse> UpdateOrganizationAgent(UpdateOrganizationAgentRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			var organization = store.OrganizationOf(userId, request.OrganizationPublicId);
			if (store.Items("OrganizationAgents", organization.PublicId).GetValueOrDefault(request.AgentPublicId) is not OrganizationAgentMessage agent)
				throw Errors.NotFound("The agent does not exist.");

			if (request.ModelPublicId?.Operation == PatchOperation.Set)
				agent.HttpModel = Model(organization.PublicId, request.ModelPublicId.Value);
			else if (request.ModelPublicId?.Operation == PatchOperation.Clear)
				agent.HttpModel = null;

			deliveries.Changed(organization.PublicId, [agent.PublicId], "OrganizationAgents");
		}

		return Task.FromResult(new UpdateOrganizationAgentResponse());
	}

	public Task<DeleteAgentsResponse> DeleteAgents(DeleteAgentsRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			foreach (var space in store.Spaces.Values.Where(s => s.Members.ContainsKey(userId)))
			{
				var agents = store.Items("SpaceAgents", space.PublicId);
				if (request.AgentPublicIds.Count(agents.Remove) > 0)
					deliveries.Changed(space.PublicId, request.AgentPublicIds, "SpaceAgents");
			}
		}

		return Task.FromResult(new DeleteAgentsResponse());
	}

	HttpModelMessage Model(Guid organizationId, Guid modelId) =>
		store.Items("HttpModels", organizationId).GetValueOrDefault(modelId) as HttpModelMessage ?? throw Errors.NotFound("The model does not exist.");

	/// <summary>
	/// An agent's name is taken when a user or another agent of the space has it.
	/// </summary>
	void CheckUsername(Space space, string username, Guid? agentId)
	{
		if (store.FindUser(username) != null
			|| store.Items("SpaceAgents", space.PublicId).Values.Cast<SpaceAgentMessage>().Any(a => a.PublicId != agentId && string.Equals(a.Username, username, StringComparison.OrdinalIgnoreCase)))
			throw Errors.AlreadyExists("An agent or user with that name exists.");
	}
}
