/*
 * Holds fixed byte ids for two time zones as compile-time constants.
 */
namespace Galrobex.Platform.Localizability;

public class PredefinedTimeZoneIds
{
    public const byte PacificStandardTime = 10;
    public const byte Utc = 47;
}
