/*
 * Fetches the server's semantic version from the server-version semantic endpoint and turns the
 * JSON object into a SemanticVersionDto. It requires integer Major, Minor and Patch and allows
 * PreRelease to be absent or null.
 */
using Galrobex.Platform.Net.Http;
using System.Text.Json;

namespace Galrobex.Platform.ClientVersioning;

internal class ServerVersionResolver : IServerVersionResolver
{
    private readonly IHttpResponseRetriever retriever;

    public ServerVersionResolver(IHttpResponseRetriever retriever)
    {
        this.retriever = retriever;
    }

    public async Task<SemanticVersionDto> GetServerVersionAsync(Uri serverUri, CancellationToken token)
    {
        // e.g. GET https://host/api/v1/server-version/semantic
        var path = $"{ServerVersionConstants.ServerVersionApi}/semantic";
        // The path is relative, so it resolves against serverUri. A base ending in a slash gets
        // the path appended, while otherwise the base's last segment is replaced.
        var url = new Uri(serverUri, path);

        using var response = await retriever.GetAsync(url, token);
        // A non-success status throws before the body is read.
        response.EnsureSuccessStatusCode();

        var json = await response.Content.ReadAsStringAsync(token);
        return ParseSemanticVersion(json);
    }

    private static SemanticVersionDto ParseSemanticVersion(string json)
    {
        using var doc = JsonDocument.Parse(json);

        // Parse case-insensitively so "major"/"Major" both work.
        var map = new Dictionary<string, JsonElement>(StringComparer.OrdinalIgnoreCase);
        // If the JSON repeats a name in different case, the later value wins. A root that is not
        // an object throws.
        foreach (var prop in doc.RootElement.EnumerateObject())
            map[prop.Name] = prop.Value;

        // Strict Major/Minor/Patch
        int Major = GetRequiredInt("Major");
        int Minor = GetRequiredInt("Minor");
        int Patch = GetRequiredInt("Patch");

        // PreRelease is optional and may be null/absent
        string? preRelease = null;
        // GetString throws if PreRelease is present but is neither a string nor null.
        if (map.TryGetValue("PreRelease", out var preEl))
            preRelease = preEl.GetString(); // null → null

        var result = new SemanticVersionDto
        {
            Major = Major,
            Minor = Minor,
            Patch = Patch,
            PreRelease = preRelease
        };

        return result;

        int GetRequiredInt(string propertyName)
        {
            if (!map.TryGetValue(propertyName, out var el))
                throw new FormatException($"Missing required property '{propertyName}'.");

            // Strings such as "1", fractions such as 1.5, and values beyond the Int32 range all
            // fail here with FormatException.
            if (el.ValueKind != JsonValueKind.Number || !el.TryGetInt32(out var n))
                throw new FormatException($"Property '{propertyName}' must be an integer. Actual value: {el}");

            return n;
        }
    }
}
