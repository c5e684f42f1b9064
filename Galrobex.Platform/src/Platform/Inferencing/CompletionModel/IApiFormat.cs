/*
 * Convert the API format and endpoint provider enums to short database ids.
 */
using System.Collections.Immutable;
using System.Text.Json;
using Galrobex.Inferencing.ConversationModel;
using Galrobex.Inferencing.PluginModel;

namespace Galrobex.Platform.Inferencing.CompletionModel;

public static class ApiFormatIdExtensions
{
	/// <summary>
	/// A plain cast of the enum's numeric value, with no lookup table.
	/// </summary>
	public static short ToDatabaseId(this ApiFormatId id) => (short)id;
}

public static class EndpointProviderIdExtensions
{
	public static short ToDatabaseId(this EndpointProviderId id) => (short)id;
}
