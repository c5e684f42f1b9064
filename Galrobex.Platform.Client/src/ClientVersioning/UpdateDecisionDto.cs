/*
 * JSON shape of the server's update decision. ServerCuratedSource treats an empty DownloadUrl as
 * no update, parses TargetVersion as a semantic version and maps a null SizeBytes to 0.
 */
namespace Galrobex.Platform.ClientVersioning;

public sealed class UpdateDecisionDto
{
    public string AppId { get; set; } = String.Empty;
    public string Channel { get; set; } = String.Empty;
    public string TargetVersion { get; set; } = String.Empty;
    public bool IsPrerelease { get; set; }
    public string AssetName { get; set; } = String.Empty;
    public string DownloadUrl { get; set; } = String.Empty;
    public long? SizeBytes { get; set; }
    public string? Sha1 { get; set; }
    public string? Sha256 { get; set; }
    public string? ReleaseNotesUrl { get; set; }
    public string? ReleaseNotesHtml { get; set; }
    public string? ReleaseNotesMarkdown { get; set; }
}
