/*
 * Byte-sized ids for setting value kinds, numbered from 1, so 0 matches no member.
 */
namespace Galrobex.Platform.SettingsModel;

public enum SettingTypeId : byte
{
	IntValue = 1,
	FloatValue = 2,
	BoolValue = 3,
	GuidValue = 4,
	DateTimeValue = 5,
	LongValue = 6,
	StringValue = 7,
	BlobValue = 8,
}
