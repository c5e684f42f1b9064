/*
 * Stand-in for the Calcium framework, which no registry serves; written from the project's callers.
 * The dialog contract: modal dialogs with buttons or standard button sets, toasts and questions.
 * DialogServiceBase builds the common requests (errors, messages, OK/Cancel questions, toasts from
 * text) on the few members that a concrete dialog service implements.
 */
using Calcium.DialogModel;
using Calcium.MissingTypes.System.Windows.Input;

namespace Calcium.DialogModel
{
	[Flags]
	public enum DialogButton
	{
		None = 0,
		OK = 1,
		Cancel = 2,
		Yes = 4,
		No = 8,
		Abort = 16,
		Retry = 32,
		Ignore = 64,
		Help = 128,
		OKCancel = OK | Cancel,
		YesNo = Yes | No,
		YesNoCancel = Yes | No | Cancel,
	}

	public static class DialogButtonExtensions
	{
		public static bool IsSet(this DialogButton buttons, DialogButton button) => button != DialogButton.None && (buttons & button) == button;
	}

	public enum DialogResult
	{
		None,
		OK,
		Cancel,
		Yes,
		No,
		Abort,
		Retry,
		Ignore,
		Help,
	}

	public enum DialogImage
	{
		None,
		Info,
		Question,
		Warning,
		Error,
	}

	/// <summary>Lets the code that opened a dialog, or the dialog's own buttons, close it.</summary>
	public class DialogController
	{
		public event EventHandler? CloseRequested;

		public void Close(EventArgs? args = null) => CloseRequested?.Invoke(this, args ?? EventArgs.Empty);
	}

	public class ToastParameters
	{
		public object? Caption { get; set; }

		public object? Body { get; set; }

		public int? MillisecondsUntilHidden { get; set; }
	}

	public interface IQuestion<TResponse>
	{
		string? Caption { get; }
	}

	public class QuestionResponse<TResponse>
	{
		public QuestionResponse(TResponse response, IQuestion<TResponse> question)
		{
			Response = response;
			Question = question;
		}

		public TResponse Response { get; }

		public IQuestion<TResponse> Question { get; }
	}

	public enum OkCancelQuestionResult
	{
		Okay,
		Cancel,
	}

	public class TextResponse
	{
		public TextResponse(OkCancelQuestionResult result, string? text)
		{
			OkCancelQuestionResult = result;
			Text = text;
		}

		public OkCancelQuestionResult OkCancelQuestionResult { get; }

		public string? Text { get; }

		public bool HasValidAnswer => OkCancelQuestionResult == OkCancelQuestionResult.Okay && Text != null;
	}

	public interface ITextDialogParameters
	{
		string? Caption { get; }

		string? Body { get; }

		string? ValidationExpression { get; }

		string? ValidationFailedMessage { get; }
	}

	/// <summary>Asks the user for one line of text; the question is the dialog's body.</summary>
	public class TextQuestion : IQuestion<TextResponse>, ITextDialogParameters
	{
		public TextQuestion(string question, InputScopeNameValue inputScope = InputScopeNameValue.Default)
		{
			Body = question;
			InputScope = inputScope;
		}

		public string? Caption { get; init; }

		public string? Body { get; init; }

		public InputScopeNameValue InputScope { get; }

		/// <summary>A regular expression the answer must match.</summary>
		public string? ValidationExpression { get; init; }

		public string? ValidationFailedMessage { get; init; }
	}

	public static class Strings
	{
		public static string Okay => "OK";

		public static string Cancel => "Cancel";

		public static string Error => "Error";
	}

	public abstract class DialogServiceBase : Calcium.Services.IDialogService
	{
		public abstract Task<int?> ShowDialogAsync(object body, IEnumerable<object>? buttons, string? caption = null,
			int defaultAcceptButtonIndex = -1, DialogController? dialogController = null);

		public abstract Task<DialogResult> ShowDialogAsync(object body, string? caption, DialogButton dialogButton = DialogButton.OK,
			DialogImage dialogImage = DialogImage.None, DialogController? dialogController = null);

		public abstract Task<object?> ShowToastAsync(ToastParameters toastParameters);

		public abstract Task<QuestionResponse<TResponse>> AskQuestionAsync<TResponse>(IQuestion<TResponse> question);

		public Task<object?> ShowToastAsync(string caption, string? body = null)
			=> ShowToastAsync(new ToastParameters { Caption = caption, Body = body });

		public async Task<bool> AskOkCancelQuestionAsync(string question, string? caption = null)
			=> await ShowDialogAsync(question, caption, DialogButton.OKCancel, DialogImage.Question) == DialogResult.OK;

		public Task<DialogResult> ShowMessageAsync(string message, string? caption = null)
			=> ShowDialogAsync(message, caption, DialogButton.OK, DialogImage.Info);

		public Task<DialogResult> ShowErrorAsync(string body, string? caption = null)
			=> ShowDialogAsync(body, caption ?? Strings.Error, DialogButton.OK, DialogImage.Error);
	}
}

namespace Calcium.MissingTypes.System.Windows.Input
{
	/// <summary>The kind of text an input field expects.</summary>
	public enum InputScopeNameValue
	{
		Default,
		Text,
		Number,
		EmailSmtpAddress,
		Password,
		Url,
	}
}

namespace Calcium.Services
{
	public interface IDialogService
	{
		Task<int?> ShowDialogAsync(object body, IEnumerable<object>? buttons, string? caption = null,
			int defaultAcceptButtonIndex = -1, DialogController? dialogController = null);

		Task<DialogResult> ShowDialogAsync(object body, string? caption, DialogButton dialogButton = DialogButton.OK,
			DialogImage dialogImage = DialogImage.None, DialogController? dialogController = null);

		Task<object?> ShowToastAsync(ToastParameters toastParameters);

		Task<object?> ShowToastAsync(string caption, string? body = null);

		Task<QuestionResponse<TResponse>> AskQuestionAsync<TResponse>(IQuestion<TResponse> question);

		Task<bool> AskOkCancelQuestionAsync(string question, string? caption = null);

		Task<DialogResult> ShowMessageAsync(string message, string? caption = null);

		Task<DialogResult> ShowErrorAsync(string body, string? caption = null);
	}
}
