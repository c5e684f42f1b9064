/*
 * Shows an image-URL content item: the URL and detail level are read straight from the item's
 * image part, and both are null when it has none.
 */
using Calcium;
using Calcium.UIModel.Validation;
using Galrobex.Platform.Inferencing.TranscriptModel;
using Galrobex.Platform.UI;

namespace Galrobex.Platform.UI;

public class TranscriptImageUrlContentItemVM : ViewModelBaseEx, ITranscriptContentItemVM
	{
	private readonly TranscriptContentItemDto contentItem;

	public TranscriptImageUrlContentItemVM(TranscriptContentItemDto contentItem)
		{
		this.contentItem=AssertArg.IsNotNull(contentItem, nameof(contentItem));
		}

	public string? Url
		{
		get { return contentItem.ImageUrl?.Url; }
		}

	public TranscriptImageDetailLevel? DetailLevel
		{
		get { return contentItem.ImageUrl?.DetailLevel; }
		}

	/// <summary>
	/// Low and High map to their names; null or any other value gives an empty string.
	/// </summary>
	public string DetailLevelText
		{
		get
			{
			return DetailLevel switch
				{
				TranscriptImageDetailLevel.Low => "Low",
				TranscriptImageDetailLevel.High => "High",
				_ => string.Empty,
				};
			}
		}
	}
