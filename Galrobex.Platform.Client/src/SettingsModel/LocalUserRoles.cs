/*
 * Combinable roles for a local user; Administrator | User gives 3, and None is 0.
 */
using System.Reflection;

namespace Galrobex.Platform.SettingsModel;

[Obfuscation (Exclude=true, Feature="renaming", ApplyToMembers=true)]
[Flags]
[Serializable]
public enum LocalUserRoles
{
	None = 0,
	Administrator = 1,
	User = 2,
}
