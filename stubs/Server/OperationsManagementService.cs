/*
 * Part of the server stand-in: the operations of a space. A member adds an operation on one of the
 * space's agents, with the organization's plugins in its environment, updates the fields a request
 * carries, replaces either access key and deletes operations.
 */
using Galrobex.Platform.OperationsModel.CollectionMessages;
using Galrobex.Platform.OperationsModel.RpcOperationsManagementService;
using Galrobex.Platform.PluginManagement.CollectionMessages;
using Galrobex.Platform.RpcServiceModel.RpcMessages;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.Tooling;
using ProtoBuf.Grpc;

namespace Galrobex.ServerStandIn;

public class OperationsManagementService(Store store, Deliveries deliveries) : IOperationsManagementService
{
	public Task<AddOperationToSpaceResponse> AddOperationToSpace(AddOperationToSpaceRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			var space = store.SpaceOf(userId, request.SpacePublicId);
			CheckAgent(space, request.AgentPublicId);
			var operation = new OperationMessage
			{
				OperationPublicId = Guid.NewGuid(),
				ExternalId = Guid.NewGuid(),
				AccessKey1 = Guid.NewGuid(),
				AccessKey2 = Guid.NewGuid(),
				OperationName = request.OperationName,
				AgentPublicId = request.AgentPublicId,
				Instructions = request.Instructions,
				OperationEnvironment = new OperationEnvironmentMessage
				{
					PublicId = Guid.NewGuid(),
					Plugins = store.Items("Plugins", space.OrganizationId).Values.Cast<PluginMessage>().Select(p => new EnvironmentPluginMessage
					{
						PluginPublicId = p.PluginPublicId,
						PluginName = p.PluginName,
						PluginNameForStringParser = p.PluginNameForStringParser,
						EnabledState = EnabledState.Default,
					}).ToList(),
				},
			};
			SetPluginStates(operation, request.PluginEnabledStates);
			store.Items("Operations", space.PublicId)[operation.OperationPublicId] = operation;
			deliveries.Changed(space.PublicId, [operation.OperationPublicId], "Operations");

			return Task.FromResult(new AddOperationToSpaceResponse { Operation = operation });
		}
	}

	public Task<UpdateOperationResponse> UpdateOperation(UpdateOperationRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			var (space, operation) = store.InSpaceOf<OperationMessage>(userId, "Operations", request.OperationPublicId);
			if (request.AgentPublicId is { } agentId)
			{
				CheckAgent(space, agentId);
				operation.AgentPublicId = agentId;
			}
			operation.OperationName = request.OperationName ?? operation.OperationName;
			operation.Instructions = request.Instructions ?? operation.Instructions;
			SetPluginStates(operation, request.PluginEnabledStates);
			deliveries.Changed(space.PublicId, [operation.OperationPublicId], "Operations");

			return Task.FromResult(new UpdateOperationResponse { Operation = operation });
		}
	}

	public Task<DeleteOperationsResponse> DeleteOperations(DeleteOperationsRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			foreach (var id in request.OperationPublicIds)
			{
				var (space, _) = store.InSpaceOf<OperationMessage>(userId, "Operations", id);
				store.Items("Operations", space.PublicId).Remove(id);
				deliveries.Changed(space.PublicId, [id], "Operations");
			}
		}

		return Task.FromResult(new DeleteOperationsResponse());
	}

	public Task<RegenerateAccessKeyResponse> RegenerateAccessKey(RegenerateAccessKeyRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			var (space, operation) = store.InSpaceOf<OperationMessage>(userId, "Operations", request.OperationPublicId);
			var key = Guid.NewGuid();
			if (request.AccessKeyPosition == AccessKeyPosition.First)
				operation.AccessKey1 = key;
			else
				operation.AccessKey2 = key;
			deliveries.Changed(space.PublicId, [operation.OperationPublicId], "Operations");

			return Task.FromResult(new RegenerateAccessKeyResponse { OperationPublicId = operation.OperationPublicId, AccessKey = key });
		}
	}

	void CheckAgent(Space space, Guid agentId)
	{
		if (!store.Items("SpaceAgents", space.PublicId).ContainsKey(agentId))
			throw Errors.NotFound("The agent does not exist.");
	}

	static void SetPluginStates(OperationMessage operation, Dictionary<Guid, EnabledState>? states)
	{
		foreach (var plugin in operation.OperationEnvironment.Plugins)
			if (states?.TryGetValue(plugin.PluginPublicId, out var state) == true)
				plugin.EnabledState = state;
	}
}
