/*
 * Exposes the dialog plugin's question operation by passing every call to a single
 * AskQuestionStrategy.
 */
using Galrobex.Inferencing.PluginModel;
using Galrobex.Inferencing.PluginModel.Plugins;
using Galrobex.Inferencing.PluginModel.Plugins.Dialog;
using Galrobex.Platform.Inferencing.PluginModel.Deferrability;
using System;
using System.Threading.Tasks;

namespace Galrobex.Platform.Inferencing.PluginModel.Plugins.Dialog;

internal class DialogPlugin : IDialogPlugin
{
	/// <summary>
	/// The default Lazy&lt;T&gt; mode creates the strategy once, on first use, even when first
	/// calls arrive at the same time.
	/// </summary>
	private readonly Lazy<Strategies.AskQuestionStrategy> askQuestionStrategy = new();

	public Task<DeferrableResult<AskQuestionResponse>> AskQuestion(AskQuestionRequest request, PluginContext pluginContext)
	{
		return this.askQuestionStrategy.Value.AskQuestionAsync(request, pluginContext);
	}
}
