/*
 * Mirrors a subset of ModelProviderId as a short enum. Each value is cast from the matching
 * ModelProviderId member, so the two stay numerically equal; for example, Oai is 16000 in both.
 * None is 0.
 */
using System.Reflection;

namespace Galrobex.Platform.Inferencing.CompletionModel;

[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
public enum EndpointProviderId : short
{
    None = 0,
    Azo = (short)ModelProviderId.Azo,
    Dsk = (short)ModelProviderId.Dsk,
    Oai = (short)ModelProviderId.Oai,
    Gem = (short)ModelProviderId.Gem,
    Mis = (short)ModelProviderId.Mis,
    Msh = (short)ModelProviderId.Msh
}
