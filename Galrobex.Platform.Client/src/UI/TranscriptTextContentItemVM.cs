/*
 * Shows a text content item; Text reads the item's text part and is null when that part is
 * missing.
 */
using Calcium;
using Calcium.UIModel.Validation;
using Galrobex.Platform.Inferencing.TranscriptModel;
using Galrobex.Platform.UI;

namespace Galrobex.Platform.UI;

public class TranscriptTextContentItemVM : ViewModelBaseEx, ITranscriptContentItemVM
	{
	private readonly TranscriptContentItemDto contentItem;

	public TranscriptTextContentItemVM(TranscriptContentItemDto contentItem)
		{
		this.contentItem=AssertArg.IsNotNull(contentItem, nameof(contentItem));
		}

	public string? Text
		{
		get { return contentItem.Text?.Text; }
		}
	}
