/*
 * Implements the completion settings with only a temperature value.
 */
namespace Galrobex.Platform.Inferencing.CompletionModel;


internal class CommonModelSettings : ICompletionSettings
{
	public float Temperature { get; set; }
}
