/*
 * Part of the server stand-in: the plugins of an organization and their settings. The plugins are
 * those whose settings the platform library declares (a class named <Plugin>PluginSettings beside
 * the plugin), each text property a setting; every organization gets them when it starts, and
 * its members change the setting values.
 */
using Galrobex.Inferencing.PluginModel.Plugins.CodeExecution;
using Galrobex.Platform.PluginManagement.RpcPluginService;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.SettingsModel;
using Galrobex.Platform.SettingsModel.RpcMessages;
using Galrobex.Platform.PluginManagement.CollectionMessages;
using ProtoBuf.Grpc;

namespace Galrobex.ServerStandIn;

public class PluginService(Store store, Deliveries deliveries) : IPluginService
{
	/// <summary>
	/// The plugins as an organization starts with them, with their settings empty.
	/// </summary>
	public static IEnumerable<PluginMessage> Catalog() =>
		from type in typeof(CodeExecutionPluginSettings).Assembly.GetTypes()
		where type.Name.EndsWith("PluginSettings") && type.Namespace?.StartsWith("Galrobex.Inferencing.PluginModel.Plugins") == true
		let name = type.Name[..^"PluginSettings".Length]
		select new PluginMessage
		{
			PluginPublicId = Guid.NewGuid(),
			PluginName = name,
			PluginNameForStringParser = name,
			Description = $"The {name} plugin.",
			TypeName = $"{type.Namespace}.{name}Plugin",
			Experimental = false,
			Settings = type.GetProperties().Where(p => p.PropertyType == typeof(string)).ToDictionary(
				property => new PluginSettingDefinitionMessage
				{
					PublicId = Guid.NewGuid(),
					Name = property.Name,
					Description = property.Name,
					SettingTypeId = SettingTypeId.StringValue,
					Encrypted = false,
				},
				property => new PluginSettingMessage { SettingValue = new SettingValueMessage { SettingTypeId = SettingTypeId.StringValue } }),
		};

	public Task<SetPluginsEnabledStateResponse> SetPluginsEnabledState(SetPluginsEnabledStateRequest request, CallContext context = default) =>
		throw Errors.Unimplemented();

	public Task<UpdatePluginSettingsForOrgResponse> UpdatePluginSettingsForOrg(UpdatePluginSettingsForOrgRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			var organization = store.OrganizationOf(userId, request.OrganizationPublicId);
			var settings = store.Items("Plugins", organization.PublicId).Values.Cast<PluginMessage>().SelectMany(p => p.Settings).ToList();
			foreach (var (definitionId, value) in request.Updates ?? [])
			{
				var setting = settings.FirstOrDefault(s => s.Key.PublicId == definitionId).Value ?? throw Errors.NotFound("The setting does not exist.");
				setting.SettingValue = value;
			}

			deliveries.Changed(organization.PublicId, "Plugins");
		}

		return Task.FromResult(new UpdatePluginSettingsForOrgResponse());
	}
}
