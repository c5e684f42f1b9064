/*
 * Internal contract for options that report the Guids they depend on, as a set that holds no
 * duplicates.
 */
namespace Galrobex.Platform.Inferencing.CompletionModel;

internal interface IDependentOption
{
    HashSet<Guid> GetDependencies();
}
