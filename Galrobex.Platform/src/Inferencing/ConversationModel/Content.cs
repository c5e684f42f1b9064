/*
 * The parts a conversation message is made of: text, an image by its URL, or an image file sent as
 * base64 text.
 */
using System.Text.Json.Serialization;

namespace Galrobex.Inferencing.ConversationModel;

[JsonDerivedType(typeof(TextContent), "text")]
[JsonDerivedType(typeof(ImageUrlContent), "image_url")]
[JsonDerivedType(typeof(ImageFileContent), "image_file")]
public abstract class Content
{
}

public class TextContent(string text) : Content
{
	[JsonPropertyName("text")]
	public string Text { get; } = text;

	public override string ToString() => Text;
}

public class ImageUrlContent(ImageUrl imageUrl) : Content
{
	[JsonPropertyName("image_url")]
	public ImageUrl ImageUrl { get; } = imageUrl ?? throw new ArgumentNullException(nameof(imageUrl));

	public override string ToString() => $"{ImageUrl.Url} ({ImageUrl.DetailLevel})";
}

public class ImageFileContent(ImageAsBase64 image) : Content
{
	[JsonPropertyName("image")]
	public ImageAsBase64 Image { get; } = image ?? throw new ArgumentNullException(nameof(image));

	/// <summary>
	/// The file the image was read from.
	/// </summary>
	[JsonPropertyName("filePath")]
	public string? FilePath { get; init; }

	public override string ToString() => $"{FilePath} ({Image.Format}, {Image.Base64Text.Length} base64 characters)";
}

public class ImageUrl
{
	[JsonPropertyName("url")]
	public required string Url { get; init; }

	[JsonPropertyName("detail")]
	public ImageDetailLevelId DetailLevel { get; init; } = ImageDetailLevelId.Low;
}

public class ImageAsBase64
{
	[JsonPropertyName("data")]
	public required string Base64Text { get; init; }

	/// <summary>
	/// The image format, such as "png" or "jpeg".
	/// </summary>
	[JsonPropertyName("format")]
	public required string Format { get; init; }

	/// <summary>
	/// The media type of the image, such as image/png.
	/// </summary>
	[JsonIgnore]
	public string MediaType => "image/" + Format;
}
