/*
 * Shows an image-file content item by passing through its file path, which is null when the item
 * has no image-file part.
 */
using Calcium;
using Calcium.UIModel.Validation;
using Galrobex.Platform.Inferencing.TranscriptModel;
using Galrobex.Platform.UI;

namespace Galrobex.Platform.UI;

public class TranscriptImageFileContentItemVM : ViewModelBaseEx, ITranscriptContentItemVM
	{
	private readonly TranscriptContentItemDto contentItem;

	public TranscriptImageFileContentItemVM(TranscriptContentItemDto contentItem)
		{
		this.contentItem=AssertArg.IsNotNull(contentItem, nameof(contentItem));
		}

	public string? FilePath
		{
		get { return contentItem.ImageFile?.FilePath; }
		}
	}
