/*
 * Asks a web server whether a URL exists, with a HEAD request, and reads the media type it
 * reports for it.
 */
namespace Galrobex.Platform.Net.Http;

public class UrlExistenceVerifier
{
	private static readonly HttpClient httpClient = new();

	public async Task<(bool Exists, UrlMetadata? Metadata)> UrlExistsAsync(string url, CancellationToken token = default)
	{
		using var request = new HttpRequestMessage(HttpMethod.Head, url);
		using var response = await httpClient.SendAsync(request, token).NoSync();

		if (!response.IsSuccessStatusCode)
		{
			return (false, null);
		}

		return (true, new UrlMetadata { ContentType = response.Content.Headers.ContentType?.MediaType });
	}

	public class UrlMetadata
	{
		public string? ContentType { get; init; }
	}
}

/// <summary>
/// The file type of a media type, such as <see cref="IO.FileType.Png"/> for image/png.
/// </summary>
public class MediaTypeInterpreter
{
	private static readonly Dictionary<string, IO.FileType> fileTypes = new(StringComparer.OrdinalIgnoreCase)
	{
		{ "image/png", IO.FileType.Png },
		{ "image/jpeg", IO.FileType.Jpg },
		{ "image/jpg", IO.FileType.Jpg },
		{ "image/gif", IO.FileType.Gif },
		{ "image/svg+xml", IO.FileType.Svg },
		{ "image/bmp", IO.FileType.Bmp },
		{ "image/webp", IO.FileType.Webp },
	};

	public IO.FileType? GetFileTypeFromMediaType(string mediaType) =>
		fileTypes.TryGetValue(mediaType.Split(';')[0].Trim(), out var fileType) ? fileType : null;
}
