/*
 * Converts a SetupStagesRemaining value to its underlying integer for database storage.
 */
namespace Galrobex.Platform.SystemModel;

public static class SetupStagesRemainingExtensions
{
    public static int ToDatabaseId(this SetupStagesRemaining remaining) => (int)remaining;
}
