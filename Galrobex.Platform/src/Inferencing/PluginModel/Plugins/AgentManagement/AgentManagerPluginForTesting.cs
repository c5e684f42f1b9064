/*
 * Implements the agent manager plugin with a stub that returns an empty response without using its
 * inputs.
 */
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins.AgentManagement;

public class AgentManagerPluginForTesting : IAgentManagerPlugin
{
    public Task<CreateAgentResponse> CreateAgent(
        CreateAgentRequest request, PluginContext pluginContext) => Task.FromResult(new CreateAgentResponse());
}

[GenerateSchema]
public class CreateAgentRequest { }

[GenerateSchema]
public class CreateAgentResponse { }
