/*
 * Identifies request and response API formats. The explicit numeric values keep each member's
 * number fixed regardless of declaration order.
 */
using System.Reflection;

namespace Galrobex.Platform.Inferencing.CompletionModel;

[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
public enum ApiFormatId
{
    GemGC = 10_001,

    OaiC = 16_000,

    OaiR = 16_001,
}
