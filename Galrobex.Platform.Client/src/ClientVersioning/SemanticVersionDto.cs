/*
 * Data carrier for a server version, with text output in SemVer form.
 */
namespace Galrobex.Platform.ClientVersioning;

/// <summary>
/// Represents the semantic version of the server. See <see href="https://semver.org"/>
/// </summary>
public class SemanticVersionDto
{
    public int Major { get; set; }
    public int Minor { get; set; }
    public int Patch { get; set; }
    public string? PreRelease { get; set; }
    /// <summary>
    /// For example, 2, 1, 0 with PreRelease beta gives 2.1.0-beta, and a blank PreRelease gives
    /// 2.1.0.
    /// </summary>
    public override string ToString()
    {
        if (!string.IsNullOrWhiteSpace(PreRelease))
            return $"{Major}.{Minor}.{Patch}-{PreRelease}";

        return $"{Major}.{Minor}.{Patch}";
    }
}
