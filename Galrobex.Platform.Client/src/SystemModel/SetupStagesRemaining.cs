/*
 * Flags for unfinished setup stages; All equals int.MaxValue, so it includes RequiredSettings.
 */
namespace Galrobex.Platform.SystemModel;

[Flags]
public enum SetupStagesRemaining
{
    None = 0,
    RequiredSettings = 1,
    All = int.MaxValue,
}
