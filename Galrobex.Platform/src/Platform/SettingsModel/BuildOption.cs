namespace Galrobex.Platform.SettingsModel;

public struct BuildOption<T>
{
	public required T Release { get; init; }
	public required T Debug { get; init; }
}

public static class BuildOptionExtensions
{
	public static T SelectValue<T>(this BuildOption<T> values)
	{
#if DEBUG
      	return values.Debug;
#else
     	return values.Release;
#endif
	}
}
