/*
 * Settings service keyed by Guid over a store the caller supplies; the base SettingsService gets
 * that store and null for its other two constructor arguments.
 */
using Calcium;
using Galrobex.Platform.Services;

namespace Galrobex.Platform.SettingsModel;

/// <remarks>
/// - Default provided `SettingsStores` may only support settings of a small subset of .NET types. 
///   Tools such as `Calcium.IO.ISerializationServices` may be able to work around this limitation.
/// </remarks>
public class SettingServiceForPlatform : SettingsService<Guid>, ISettingServiceForPlatform
{
	public SettingServiceForPlatform(ISettingsStore<Guid> settingStore) : base(settingStore, null, null)
	{
		
	}
}
