/*
 * Presents a chat message in the transcript: the text comes from the message's ToString, with
 * empty text if that returns null; the speaker label is the fixed fallback word, and no send time
 * is given.
 */
using System;
using Calcium;
using Calcium.UIModel.Validation;

namespace Galrobex.Platform.UI;

public class TranscriptChatMessageVM : ViewModelBaseEx
	{
	private readonly ChatMessage chatMessage;

	public TranscriptChatMessageVM(ChatMessage chatMessage)
		{
		this.chatMessage=AssertArg.IsNotNull(chatMessage, nameof(chatMessage));
		}

	public ChatMessage ChatMessage
		{
		get { return chatMessage; }
		}

	public string SpeakerName
		{
		get { return GetSpeakerNameFallback(); }
		}

	public string MessageText
		{
		get { return GetMessageTextFallback(); }
		}

	public DateTime? SentAt
		{
		get { return null; }
		}

	/// <summary>
	/// True when the speaker label contains agent, assistant or ai in any letter case; for example,
	/// "AI Helper" matches.
	/// </summary>
	public bool IsAgentMessage
		{
		get
			{
			string? speakerName = SpeakerName;

			return speakerName.Contains("agent", StringComparison.OrdinalIgnoreCase) ||
				speakerName.Contains("assistant", StringComparison.OrdinalIgnoreCase) ||
				speakerName.Contains("ai", StringComparison.OrdinalIgnoreCase);
			}
		}

	private string GetSpeakerNameFallback()
		{
		return "Message";
		}

	private string GetMessageTextFallback()
		{
		return chatMessage.ToString() ?? string.Empty;
		}
	}
