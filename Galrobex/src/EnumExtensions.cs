/*
 * Widens an enum value to long and yields it as a byte only within 0 to 255, else 0 and false.
 */
namespace Galrobex;

public static class EnumExtensions
{
    public static bool TryFitInByte<TEnum>(this TEnum value, out byte result)
        where TEnum : struct, Enum
    {
        var i = Convert.ToInt64(value);
        if (i >= byte.MinValue && i <= byte.MaxValue)
        {
            result = (byte)i;
            return true;
        }

        result = 0;
        return false;
    }
}
