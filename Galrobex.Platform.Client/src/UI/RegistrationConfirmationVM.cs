/*
 * Holds the confirmation code the user types or pastes and, outside design time, watches it with a
 * reactive pipeline. The pipeline waits for typing to pause, skips short or repeated values and
 * calls the registration callback supplied by the parent. Only the newest call's result is used.
 * On the UI thread, success clears the invalid-code error and dismisses the parent, while failure
 * adds that error to ConfirmationCode. Dispose stops the subscription.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reactive.Linq;
using Calcium;
using Calcium.UIModel.Input;
using Calcium.UIModel.Validation;
using ReactiveUI;
using Galrobex.Shell;
using Galrobex.Shell.Localizability;
using Galrobex.Platform.ExceptionHandling;
using Galrobex.Platform.Localizability;
using Galrobex.Shell.ComponentModel;
using LocalizedResources = Galrobex.Shell.Localizability.LocalizedResources;

namespace Galrobex.Platform.UI;

public class RegistrationConfirmationVM : ValidatingVMBase, INotifyDataErrorInfo, IPastedTextHandler
{
	#region Fields

	private readonly Action parentVMDismiss;
	private readonly Action returnToRegistration;
	private readonly Func<string, Task> completeRegistrationAsync;
	private string confirmationCode;
	/// <summary>
	/// Shorter codes never reach the server; the pipeline filters them, and
	/// ValidateConfirmationAsync rejects them again after trimming.
	/// </summary>
	private const uint shortCodeLengthMin = 8;
	private UICommand navigateToRegistrationViewCommand;
	private IDisposable? confirmationCodeObservable;

	#endregion

	[SetsRequiredMembers]
	public RegistrationConfirmationVM(Action returnToRegistration, Action parentVMDismiss,
		Func<string, Task> completeRegistrationAsync)
		: base(getTitleFunc)
	{
		this.returnToRegistration = AssertArg.IsNotNull(returnToRegistration, nameof(returnToRegistration));
		this.parentVMDismiss = AssertArg.IsNotNull(parentVMDismiss, nameof(parentVMDismiss));
		this.completeRegistrationAsync = AssertArg.IsNotNull(completeRegistrationAsync, nameof(completeRegistrationAsync));

		// In the designer no subscription is made, so no server call can happen there.
		if (!UIEnvironment.DesignTime)
		{
			SetupConfirmationCodeValidation();
		}
	}

	/// <summary> Design-time only. </summary>
	[System.Obsolete("This constructor is for design-time use only. Please use the constructor with parameters.", true)]
	[SetsRequiredMembers]
	public RegistrationConfirmationVM()
		: base(getTitleFunc)
	{
	}

	private static class ErrorIds
	{
		internal static Guid Invalid { get; } =
			new Guid("c0c49b43-d6fd-4cc4-b79f-12f5e8322848");
	}

	private static readonly Func<string> getTitleFunc =
		() => LocalizedResources.ShellResources.Commands_ConfirmRegistration;

	#region Properties

	#region ConfirmationCode (string)

	public string ConfirmationCode
	{
		get => confirmationCode;
		set => Set(ref confirmationCode, value);
	}

	public void HandleTextPasted(string text)
	{
		// Only pasted text is trimmed; typed text keeps its whitespace.
		ConfirmationCode = text?.Trim();
	}

	#endregion

	#region NavigateToRegistrationViewCommand

	public UICommand NavigateToRegistrationViewCommand =>
		navigateToRegistrationViewCommand ??= new UICommand(NavigateToRegistrationView)
			{
				TextFunc = _ => ClientResources.Authentication_NoAccountThenPleaseRegister
			};

	private void NavigateToRegistrationView(object arg)
	{
		returnToRegistration();
	}

	#endregion

	#endregion

	/// <summary>
	/// Does nothing when setup was skipped at design time.
	/// </summary>
	public void Dispose()
	{
		confirmationCodeObservable?.Dispose();
	}

	#region SetupConfirmationCodeValidation

	private void SetupConfirmationCodeValidation()
	{
		// Example: typing ABCD1234 fires once, 500 ms after the last keystroke. Editing it and
		// restoring the same text within that pause fires nothing, because of
		// DistinctUntilChanged. ABC123, with 6 chars, is dropped by the length filter.
		confirmationCodeObservable =
			System.Reactive.Linq.Observable.Switch(this.WhenAnyValue(vm => vm.ConfirmationCode)
				.Throttle(TimeSpan.FromMilliseconds(500))
				.DistinctUntilChanged()
				.Where(value => !string.IsNullOrEmpty(value) && value.Length >= shortCodeLengthMin) // Filter by minimum length
				// The registration completes on the UI thread, where the signed-in user's screens hear of it.
				.ObserveOn(new Avalonia.Threading.AvaloniaSynchronizationContext(Avalonia.Threading.Dispatcher.UIThread, Avalonia.Threading.DispatcherPriority.Normal))
				.Select(shortCode => System.Reactive.Linq.Observable.FromAsync(() => ValidateConfirmationAsync(shortCode)))) // Switch ensures only the latest call to ValidateConfirmationAsync is used
				.ObserveOn(new Avalonia.Threading.AvaloniaSynchronizationContext(Avalonia.Threading.Dispatcher.UIThread, Avalonia.Threading.DispatcherPriority.Normal))
				.Subscribe(result =>
				{
					if (result.Success)
					{
						DataErrorNotifier.RemovePropertyError(nameof(ConfirmationCode),
							ErrorIds.Invalid);
						parentVMDismiss();
					}
					else
					{
						// Every failure shows the same generic invalid text, even when the server
						// gave its own message.
						var errorMessage =
							SharedResources.Global_Invalid;

						DataErrorNotifier.AddPropertyError(nameof(ConfirmationCode),
							new DataValidationError(ErrorIds.Invalid,
								errorMessage));
					}
				});
	}

	#endregion

	#region ValidateConfirmationAsync

	private async Task<ServerConfirmationResult> ValidateConfirmationAsync(string? shortCode)
	{
		// Untrimmed input can pass the pipeline filter: "  ABC1234 " is 10 chars but trims to 7,
		// so it is rejected here without a server call.
		if (string.IsNullOrWhiteSpace(shortCode) || shortCode.Trim().Length < shortCodeLengthMin)
		{
			return new ServerConfirmationResult
			{
				Success = false,
				UserMessage = SharedResources.Global_Invalid
			};
		}

		try
		{
			// The untrimmed code is sent. Exceptions become a failed result instead of ending the
			// subscription.
			await completeRegistrationAsync(shortCode);

			return new ServerConfirmationResult
			{
				Success = true,
				UserMessage = LocalizedResources.ShellResources.Global_Success
			};
		}
		catch (Exception ex)
		{
			// The user-facing error, when present, supplies the logged internal message and the
			// user message; otherwise the unknown-error toast text is used.
			var userFacingError = ex.GetUserFacingError();
			SpamFreeLog.Info(
				$"Exception thrown during {nameof(ValidateConfirmationAsync)} call. {userFacingError?.InternalMessage}",
				ex);
			return new ServerConfirmationResult
			{
				Success = false,
				ServerErrorOccurred = true,
				UserMessage = userFacingError?.UserMessage ?? LocalizedResources.ShellResources.Global_UnknownError_Toast
			};
		}
	}

	/// <summary>
	/// Carries one attempt's outcome to the subscriber in SetupConfirmationCodeValidation.
	/// </summary>
	private class ServerConfirmationResult
	{
		public required bool Success { get; init; }

		public bool ServerErrorOccurred { get; init; }

		public required string UserMessage { get; set; }
	}

	#endregion
}
