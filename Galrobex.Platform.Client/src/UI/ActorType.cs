/*
 * Kinds of actor, user, AI or system, numbered from 0 in that order.
 */
using System.Reflection;

namespace Galrobex.Platform.UI;

[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
public enum ActorType
{
	User,
	AI,
	System,
}
