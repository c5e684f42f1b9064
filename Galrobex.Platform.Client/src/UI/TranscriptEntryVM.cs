/*
 * Wraps one transcript entry and its possibly null author for display. The constructor builds the
 * content-item and API-call child view models once, so later changes to the entry do not show in
 * those collections. Speaker properties fall back to Unknown when the author or its username is
 * missing. The Is and Has flags test which part of the entry is present.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Galrobex.Platform.Inferencing.TranscriptModel;
using Galrobex.Platform.EntityModel;
using Calcium;
using Calcium.UIModel.Validation;

namespace Galrobex.Platform.UI;

public class TranscriptEntryVM : ViewModelBaseEx
	{
	private readonly TranscriptEntryDto entry;
	private readonly TranscriptAuthorDto author;

	/// <summary>
	/// Only entry is checked; author may be null, and every author-based property below allows for
	/// that.
	/// </summary>
	public TranscriptEntryVM(TranscriptEntryDto entry, TranscriptAuthorDto author)
		{
		this.entry=AssertArg.IsNotNull(entry, nameof(entry));
		this.author=author;

		// ObservableCollection enumerates the iterator here, so an unknown content kind throws
		// from this constructor.
		ContentItems=new ObservableCollection<ITranscriptContentItemVM>(CreateContentItems(entry));
		ApiCalls=new ObservableCollection<TranscriptApiCallVM>(CreateApiCalls(entry));
		}

	public TranscriptEntryDto Entry
		{
		get { return entry; }
		}

	public ObservableCollection<ITranscriptContentItemVM> ContentItems { get; }

	public ObservableCollection<TranscriptApiCallVM> ApiCalls { get; }

	public Guid PublicId
		{
		get { return entry.PublicId; }
		}

	public int SequenceNumber
		{
		get { return entry.SequenceNumber; }
		}

	public DateTime CreationDateUtc
		{
		get { return entry.CreationDateUtc; }
		}

	public Guid AuthorPublicId
		{
		get { return entry.AuthorPublicId; }
		}

	public TranscriptItemTypeId TranscriptItemTypeId
		{
		get { return entry.TranscriptItemTypeId; }
		}

	public TranscriptVisibilityLevelId TranscriptVisibilityLevelId
		{
		get { return entry.TranscriptVisibilityLevelId; }
		}

	/// <summary>
	/// Returns the author's username unless the author is missing or the name is blank; for
	/// example, a whitespace-only name gives Unknown.
	/// </summary>
	public string SpeakerName
		{
		get
			{
			if(!string.IsNullOrWhiteSpace(author?.Username))
				{
				return author.Username;
				}

			return "Unknown";
			}
		}

	public UserTypeId? UserTypeId
		{
		get { return author?.UserTypeId; }
		}

	/// <summary>
	/// A null author compares unequal to every enum value, so IsAI and IsHuman are both false then.
	/// </summary>
	public bool IsAI
		{
		get { return author?.UserTypeId==EntityModel.UserTypeId.AI; }
		}

	public bool IsHuman
		{
		get { return author?.UserTypeId==EntityModel.UserTypeId.Human; }
		}

	public string SpeakerTypeText
		{
		get
			{
			return author?.UserTypeId switch
				{
				EntityModel.UserTypeId.Human => "Human",
				EntityModel.UserTypeId.AI => "AI",
				_ => "Unknown",
				};
			}
		}

	public bool IsStandardMessage
		{
		get { return entry.StandardMessage != null; }
		}

	public bool IsAssistantResponse
		{
		get { return entry.AssistantResponse != null; }
		}

	public bool IsApiCallStart
		{
		get { return entry.ApiCallStart != null; }
		}

	public bool IsApiCallResult
		{
		get { return entry.ApiCallResult != null; }
		}

	public string EntryTypeText
		{
		get
			{
			// Kinds without a label fall back to the enum's own name, or to its number if the
			// value is undefined.
			return TranscriptItemTypeId switch
				{
				Galrobex.Platform.Inferencing.TranscriptModel.TranscriptItemTypeId.StandardMessage => "Message",
				Galrobex.Platform.Inferencing.TranscriptModel.TranscriptItemTypeId.ApiCall => "API call start",
				Galrobex.Platform.Inferencing.TranscriptModel.TranscriptItemTypeId.ApiCallResult => "API call result",
				_ => TranscriptItemTypeId.ToString(),
				};
			}
		}

	public string? AssistantMessage
		{
		get { return entry.AssistantResponse?.Message; }
		}

	public string? ApiCallStartMessage
		{
		get { return entry.ApiCallStart?.Message; }
		}

	public long ApiCallResultId
		{
		// Zero stands for no API-call result on this entry.
		get { return entry.ApiCallResult?.ApiCallResultId ?? 0; }
		}

	public string? ApiCallResultJson
		{
		get { return entry.ApiCallResult?.Json; }
		}

	public string? ApiCallResultError
		{
		get { return entry.ApiCallResult?.Error; }
		}

	public bool HasAssistantMessage
		{
		// Whitespace-only text counts as absent, as in the other Has checks.
		get { return !string.IsNullOrWhiteSpace(AssistantMessage); }
		}

	public bool HasApiCalls
		{
		get { return ApiCalls.Count>0; }
		}

	public bool HasApiCallResultJson
		{
		get { return !string.IsNullOrWhiteSpace(ApiCallResultJson); }
		}

	public bool HasApiCallResultError
		{
		get { return !string.IsNullOrWhiteSpace(ApiCallResultError); }
		}

	/// <summary>
	/// Takes the first non-null list in the order standard message, assistant response, API-call
	/// start, API-call result. For example, an entry with no standard message and an assistant
	/// response holding two items yields two view models. With none present it yields nothing.
	/// </summary>
	private static IEnumerable<ITranscriptContentItemVM> CreateContentItems(TranscriptEntryDto entry)
		{
		IList<TranscriptContentItemDto?>? contentItems=entry.StandardMessage?.ContentItems;

		contentItems??=entry.AssistantResponse?.RawContentItems;
		contentItems??=entry.ApiCallStart?.RawContentItems;
		contentItems??=entry.ApiCallResult?.RawContentItems;
		contentItems??=Array.Empty<TranscriptContentItemDto>();

		foreach(TranscriptContentItemDto contentItem in contentItems)
			{
			yield return CreateContentItemVM(contentItem);
			}
		}

	/// <summary>
	/// Only assistant responses carry API calls, so entries of other kinds always get an empty
	/// ApiCalls and HasApiCalls is false.
	/// </summary>
	private static IEnumerable<TranscriptApiCallVM> CreateApiCalls(TranscriptEntryDto entry)
		{
		IList<TranscriptAssistantApiCallDto?>? apiCalls=entry.AssistantResponse?.ApiCalls??Array.Empty<TranscriptAssistantApiCallDto>();

		foreach(TranscriptAssistantApiCallDto apiCall in apiCalls)
			{
			yield return new TranscriptApiCallVM(apiCall);
			}
		}

	/// <summary>
	/// Each kind maps to its own view model; any other kind throws InvalidOperationException naming
	/// it.
	/// </summary>
	private static ITranscriptContentItemVM CreateContentItemVM(TranscriptContentItemDto contentItem)
		{
		return contentItem.ContentItemKind switch
			{
			TranscriptContentItemKind.Text => new TranscriptTextContentItemVM(contentItem),
			TranscriptContentItemKind.ImageUrl => new TranscriptImageUrlContentItemVM(contentItem),
			TranscriptContentItemKind.ImageFile => new TranscriptImageFileContentItemVM(contentItem),
			_ => throw new InvalidOperationException($"Unknown content item kind '{contentItem.ContentItemKind}'."),
			};
		}
	}
