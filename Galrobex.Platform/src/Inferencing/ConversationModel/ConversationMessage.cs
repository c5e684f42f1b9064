/*
 * ImageDetailLevelId is stored as a byte starting at 1, which leaves 0 unnamed, and
 * ParticipantType defaults to User.
 */
using System.Reflection;

namespace Galrobex.Inferencing.ConversationModel;

[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
public enum ImageDetailLevelId : byte
{
	Low = 1,
	High = 2
}

public enum ParticipantType
{
	User,
	Assistant,
	System
}
