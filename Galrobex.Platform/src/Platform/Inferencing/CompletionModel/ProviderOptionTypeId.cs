/*
 * Byte codes for an option's value type, from IntValue 1 to BlobValue 8. The explicit values keep
 * each code fixed and leave zero unused.
 */
using System.Reflection;

namespace Galrobex.Platform.Inferencing.CompletionModel;

[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
public enum ProviderOptionTypeId : byte
{
    IntValue = 1,
    FloatValue = 2,
    BoolValue = 3,
    GuidValue = 4,
    DateTimeValue = 5,
    LongValue = 6,
    StringValue = 7,
    BlobValue = 8
}
