using System;
namespace Galrobex.Shell.WindowModel;

/// <summary>
/// Contains all the Guids of the WindowRegions
/// </summary>
public static class WindowRegionIds
{
    /// <summary>
    /// The left region.
    /// </summary>
    public static Guid Left { get; } = new Guid("A1EB2FAC-9FB7-4B66-A91A-5B5D89B1A26F");

    /// <summary>
    /// The right region.
    /// </summary>
    public static Guid Right { get; } = new Guid("3DFD291E-BF32-4F3E-BBD7-89CC7C256053");

    /// <summary>
    /// The center region.
    /// </summary>
    public static Guid Center { get; } = new Guid("D14F2A00-4548-4C8F-93ED-2DEF0636BCA9");
}
