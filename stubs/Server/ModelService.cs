/*
 * Part of the server stand-in: the model endpoints of an organization. A member of the
 * organization creates, updates and deletes its HTTP models; the agents that use a model carry
 * its latest form, and lose it when it is deleted.
 */
using Galrobex.Platform.AgentsModel;
using Galrobex.Platform.EntityModel.Entities;
using Galrobex.Platform.ModelManagement.CollectionMessages;
using Galrobex.Platform.ModelManagement.RpcModelService;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.Tooling.CollectionMessages;
using ProtoBuf.Grpc;

namespace Galrobex.ServerStandIn;

public class ModelService(Store store, Deliveries deliveries) : IModelService
{
	public Task<CreateHttpModelForOrgResponse> CreateHttpModelForOrg(CreateHttpModelForOrgRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			var organization = store.OrganizationOf(userId, request.OrganizationPublicId);
			if (store.Items("HttpModels", organization.PublicId).ContainsKey(request.HttpModel.LanguageModelPublicId))
				throw Errors.AlreadyExists("The model exists.");

			Save(organization, request.HttpModel);
		}

		return Task.FromResult(new CreateHttpModelForOrgResponse { HttpModel = request.HttpModel });
	}

	public Task<UpdateHttpModelForOrgResponse> UpdateHttpModelForOrg(UpdateHttpModelForOrgRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			var organization = store.OrganizationOf(userId, request.OrganizationPublicId);
			if (!store.Items("HttpModels", organization.PublicId).ContainsKey(request.HttpModel.LanguageModelPublicId))
				throw Errors.NotFound("The model does not exist.");

			Save(organization, request.HttpModel);
		}

		return Task.FromResult(new UpdateHttpModelForOrgResponse { HttpModel = request.HttpModel });
	}

	public Task<DeleteModelsResponse> DeleteModels(DeleteModelsRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			foreach (var organization in store.Organizations.Values.Where(o => o.Members.ContainsKey(userId)))
			{
				var models = store.Items("HttpModels", organization.PublicId);
				foreach (var modelId in request.ModelPublicIds ?? [])
				{
					if (models.Remove(modelId))
					{
						store.Items("ModelSummaries", organization.PublicId).Remove(modelId);
						UseInAgents(organization, modelId, null);
					}
				}

				deliveries.Changed(organization.PublicId, request.ModelPublicIds ?? [], "HttpModels", "ModelSummaries");
			}
		}

		return Task.FromResult(new DeleteModelsResponse());
	}

	void Save(Organization organization, HttpModelMessage model)
	{
		var id = model.LanguageModelPublicId;
		store.Items("HttpModels", organization.PublicId)[id] = model;
		store.Items("ModelSummaries", organization.PublicId)[id] = new ModelSummaryMessage { LanguageModelPublicId = id, ModelName = model.ModelName, ModelTypeId = ModelTypeId.HttpApi };
		UseInAgents(organization, id, model);
		deliveries.Changed(organization.PublicId, [id], "HttpModels", "ModelSummaries");
	}

	/// <summary>
	/// Gives the agents of the organization and its spaces that use the model its new form, or
	/// none when it is deleted.
	/// </summary>
	void UseInAgents(Organization organization, Guid modelId, HttpModelMessage? model)
	{
		foreach (var agent in store.Items("OrganizationAgents", organization.PublicId).Values.Cast<OrganizationAgentMessage>().Where(a => a.HttpModel?.LanguageModelPublicId == modelId))
			agent.HttpModel = model;
		deliveries.Changed(organization.PublicId, "OrganizationAgents");

		foreach (var space in store.Spaces.Values.Where(s => s.OrganizationId == organization.PublicId))
		{
			foreach (var agent in store.Items("SpaceAgents", space.PublicId).Values.Cast<SpaceAgentMessage>().Where(a => a.HttpModel?.LanguageModelPublicId == modelId))
				agent.HttpModel = model;
			deliveries.Changed(space.PublicId, "SpaceAgents");
		}
	}
}
