/*
 * Each overload applies the same bit test, so results agree across every integer size.
 */
namespace Galrobex.Platform.Math;

public static class PowerOfTwoExtensions
{
	/// <summary>
	/// Checks if the value is a power of two.
	/// </summary>
	/// <param name="value">The value to check.</param>
	/// <returns>True when the value is a power of two, false otherwise.</returns>
	public static bool IsPowerOfTwo(this int value)
	{
		// A power of two has exactly one set bit, and subtracting one clears it: 8 & 7 = 0, while
		// 6 & 5 = 4. Requiring value > 0 rejects zero and negatives, including the minimum value,
		// whose lone sign bit would pass the mask test.
		return value > 0 && (value & (value - 1)) == 0;
	}
	public static bool IsPowerOfTwo(this long value)
	{
		return value > 0 && (value & (value - 1)) == 0;
	}
	public static bool IsPowerOfTwo(this byte value)
	{
		return value > 0 && (value & (value - 1)) == 0;
	}

	public static bool IsPowerOfTwo(this uint value)
	{
		return value > 0 && (value & (value - 1)) == 0;
	}
	public static bool IsPowerOfTwo(this ulong value)
	{
		return value > 0 && (value & (value - 1)) == 0;
	}
	public static bool IsPowerOfTwo(this short value)
	{
		return value > 0 && (value & (value - 1)) == 0;
	}

	public static bool IsPowerOfTwo(this ushort value)
	{
		return value > 0 && (value & (value - 1)) == 0;
	}
	public static bool IsPowerOfTwo(this sbyte value)
	{
		return value > 0 && (value & (value - 1)) == 0;
	}
}
