/*
 * Declares the ControlFlow tool plugin. The plugin fans work out into child activities and can
 * cancel such batches. A batch is started either from a list of items or from files matching a
 * glob pattern. Cancel acts on a batch that one of those two methods started. The schema is
 * generated under PluginName, and each SchemaMethod description becomes part of that schema, so
 * editing the text changes what callers are told.
 */
using Calcium.InversionOfControl;
using Galrobex.Inferencing.PluginModel;
using Galrobex.Inferencing.SchemaGeneration;
using Galrobex.Platform.Inferencing.PluginModel.Plugins.ControlFlow;

namespace Galrobex.Platform.Inferencing.PluginModel.Plugins;

/// <summary>
/// ControlFlowPlugin is the default implementation and is registered as a single shared instance.
/// </summary>
[DefaultType(typeof(ControlFlowPlugin), Singleton = true)]
[GenerateSchema(Name = IControlFlowPlugin.PluginName)]
public interface IControlFlowPlugin
{
    /// <summary>
    /// nameof yields only the simple identifier "ControlFlow", so renaming that symbol changes the
    /// published plugin name.
    /// </summary>
    const string PluginName = nameof(ControlFlow);

    /// <summary>
    /// Takes a ForEachRequest and the caller's PluginContext and returns a ForEachResponse. Every
    /// child receives one item and its index, so the number of items sets the number of children.
    /// </summary>
    [SchemaMethod(Description =
        """
        Creates a child activity for each item. The parent LLM conversation is suspended until:
        - all child activities complete (success or failure), or
        - Galrobex resumes the parent conversation due to an internal timeout threshold.

        Each child activity runs an LLM in its own context and receives:
        - item (string)
        - index (int)
        """)]
    Task<ForEachResponse> ForEach(ForEachRequest request, PluginContext pluginContext);

    /// <summary>
    /// Works like ForEach, but the items come from matching the request's glob pattern against
    /// isolated storage, with one child per matched file and that file's path in place of the item.
    /// </summary>
    [SchemaMethod(Description =
        """
        Expands a glob pattern into matching files in isolated storage and creates a child activity per file.
        The parent LLM conversation is suspended until:
        - all child activities complete (success or failure), or
        - Galrobex resumes the parent conversation due to an internal timeout threshold.

        Each child activity runs an LLM in its own context and receives:
        - filePath (string)
        - index (int)
        """)]
    Task<ForEachFileInGlobPatternResponse> ForEachFileInGlobPattern(ForEachFileInGlobPatternRequest request, PluginContext pluginContext);

    /// <summary>
    /// Only meaningful after ForEach or ForEachFileInGlobPattern has started a batch; the
    /// unfinished children of that batch are cancelled along with it.
    /// </summary>
    [SchemaMethod(Description =
        """
        Cancels a previously started batch and any unfinished child activities.
        This is typically used after the parent conversation resumes due to an internal timeout threshold.
        """)]
    Task<CancelResponse> Cancel(CancelRequest request, PluginContext pluginContext);
}
