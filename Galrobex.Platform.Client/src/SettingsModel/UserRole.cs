/*
 * Combinable user roles; a value of 3 carries both Administrator and User.
 */
using System.Reflection;

namespace Galrobex.Platform.SettingsModel;

[Obfuscation (Exclude=true, Feature="renaming", ApplyToMembers=true)]
[Flags]
[Serializable]
public enum UserRole
{
	None = 0,
	Administrator = 1,
	User = 2,
}
