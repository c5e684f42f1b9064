/*
 * Tool contract for calling an operation on another agent and receiving its response: internal
 * calls stay within the current space, while external calls reach agents outside it, possibly on
 * another node. It declares no DefaultType.
 */
using Galrobex.Inferencing.PluginModel.Plugins.OperationRelay;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins;

[GenerateSchema(Name = PluginName)]
public interface IOperationRelayPlugin : IPlugin
{
    public const string PluginName = "OperationRelay";

    [SchemaMethod(Description = "Call an internal operation to receive a response from an agent that exists in the current space.")]
    Task<CallInternalOperationResponse> CallInternalOperation(
        CallInternalOperationRequest request, PluginContext pluginContext);

    [SchemaMethod(Description = "Call an external operation to receive a response from an agent that exists outside of the current space, perhaps on a different node.")]
    Task<CallExternalOperationResponse> CallExternalOperation(
        CallExternalOperationRequest request, PluginContext pluginContext);
}
