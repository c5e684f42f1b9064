/*
 * A transcript entry's content items: the kind of each item, the detail level asked for an image,
 * and the view model that shows one item.
 */
namespace Galrobex.Platform.Inferencing.TranscriptModel;

public enum TranscriptContentItemKind
{
	Text,
	ImageUrl,
	ImageFile,
}

public enum TranscriptImageDetailLevel
{
	Low,
	High,
}

public interface ITranscriptContentItemVM
{
}
