/*
 * Identifies deferred work by id, with an optional readable message.
 */
namespace Galrobex.Platform.Inferencing.PluginModel.Deferrability;

public sealed class PendingResult
{
	public required Guid DeferralId { get; init; }

	public string? Message { get; init; }
}
