/*
 * Drives a five-step first-run wizard, from access key through intro, required settings and owner
 * creation to owner confirmation. Each step gets Proceed as its callback, and Proceed advances the
 * selection only when the caller is the currently selected step. After the last step it finalizes
 * the setup. Showing the view sets InProgress, which cancels previewed sign-in dialog requests,
 * and finalizing clears it, refreshes system information, publishes a completion message and shows
 * a success toast. Any property change re-queries whether the Previous command may run.
 */
using Avalonia.Controls;

using AvaloniaEdit.Utils;

using Calcium;
using Calcium.Concurrency;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.UIModel.Input;

using Galrobex.Platform.IdentityManagement.Authentication;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.Messaging;
using Galrobex.Shell;
using Galrobex.Shell.DialogModel;
using Galrobex.Shell.DialogModel.ToastModel;
using Galrobex.Shell.Localizability.LocalizedResources;
using Galrobex.Threading;

using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using Galrobex.Platform.SystemModel;



namespace Galrobex.Platform.UI
{
	/// <summary>
	/// Initial setup view model.
	/// </summary>
	public class SetupVM : VMBase, IInitializableViewModel, IMessageSubscriber<MessagePreview<ShowSignInDialogMessage>>
	{
		/// <summary>
		/// The view models of the wizard steps.
		/// </summary>
		private readonly WizardStepVMs wizardStepVMs;

		/// <inheritdoc/>
		public SetupVM()
			: base(
				// Setting
				() =>
#pragma warning disable RESX // Resource file can not be used with nameof on resource name because file access is almost always synchronously required.
					ClientResources.Setup_Title
#pragma warning restore RESX // Resource file can not be used with nameof on resource name because file access is almost always synchronously required.
			)
		{
			// The order of the step list fixes the wizard order, and the first entry starts
			// selected, so the list must not be empty when the selection is taken.
			wizardStepVMs = new WizardStepVMs(this);
			WizardSteps.AddRange(wizardStepVMs.ViewModels);
			selectedWizard = WizardSteps[0];
			// A step change through SelectedWizard re-evaluates the Previous command, so it turns
			// off on the first step without any other wiring.
			PropertyChanged += HandlePropertyChanged;

			// Outside design time the view model subscribes for sign-in dialog previews; in the
			// designer it never subscribes.
			if (!UIEnvironment.DesignTime)
			{
				Messenger.Subscribe(this);
			}
		}

		private void HandlePropertyChanged(object? sender, PropertyChangedEventArgs e)
		{
			RefreshCommands();
		}

		private void RefreshCommands()
		{
			GoToPreviousCommand.Refresh();
		}

		#region Ongoing operation flags

		/// <summary>
		/// Flag to indicate ongoing operation of setup proceedings.
		/// Set to <c>true</c> to lock out other interference such as sign-in dialog requests.
		/// </summary>
		public bool InProgress { get; set; }

		#endregion Ongoing operation flags

		/// <summary>
		/// Handler for <see cref="ShowSignInDialogMessage"/>.
		/// </summary>
		Task IMessageSubscriber<MessagePreview<ShowSignInDialogMessage>>.ReceiveMessageAsync(MessagePreview<ShowSignInDialogMessage> message)
		{
			try
			{
				// InProgress is set when the view is shown and cleared on finalize, so sign-in
				// prompts are blocked only between those points.
				if (InProgress)
				{
					// Cancel further ShowSignInDialog message handling
					message.Cancel();
				}
			}
			catch (Exception ex)
			{
				// Faults go into the returned task instead of being thrown synchronously to the
				// messenger.
				return Task.FromException(ex);
			}

			return Task.CompletedTask;
		}

		/// <summary>
		/// Proceeds request for next wizard.
		/// </summary>
		/// <param name="requestingStep">The step requesting to proceed.</param>
		/// <exception cref="InvalidOperationException">The selected wizard is not among the wizard steps.</exception>
		internal void Proceed(IWizardStep requestingStep)
		{
			// Requests from any step other than the selected one are logged and ignored, so a step
			// that is not shown cannot move the wizard.
			if (requestingStep == selectedWizard)
			{
				// Proceed
				int index = WizardSteps.IndexOf(selectedWizard);
				if (index < 0)
				{
					throw new InvalidOperationException($"index of selected wizard should not be less than 0.");
				}

				// Example: with five steps and the third selected, index 2 is below 4 and the
				// fourth step is selected; from the fifth, index 4 equals Count - 1, so setup is
				// finalized and the task is not awaited here.
				if (index < WizardSteps.Count - 1)
				{
					SelectedWizard = WizardSteps[index + 1];
				}
				else
				{
					// End of wizard reached:  finalize
					FinalizeSetupAsync().ContinueWith(
						t => Log.Error("Setup finalization failed.", t.Exception),
						TaskContinuationOptions.OnlyOnFaulted);
				}
			}
			else
			{
				Log.Warn($"Unable to `Proceed` because the requesting wizardStep is not selectedWizard '{selectedWizard}'. It is '{requestingStep}'.");

				// The break happens only with a debugger attached and DebugBreakEnabled set in the
				// deployment config.
				if (Debugger.IsAttached && DeploymentConfig.Instance.DebugBreakEnabled)
				{
					Debugger.Break();
				}
			}
		}

		private async Task FinalizeSetupAsync()
		{
			// The flag is cleared before the awaits, so sign-in prompts are no longer cancelled
			// during the refresh and the toast.
			InProgress = false;

			var systemConfigurationService = Dependency.Resolve<ISystemConfigurationService>();

			// Each step is awaited in turn, so the completion message goes out only after system
			// information has been refreshed, and the toast follows both.
			await systemConfigurationService.RefreshSystemInformationAsync();
			await Messenger.PublishAsync(new SetupCompleteMessage());
			await DialogService.ShowToastAsync(ToastType.Success, ClientResources.Setup_Complete_Toast);
		}

		#region commands

		private void GoToRegistration()
		{
		}

		#endregion commands

		#region InitializableViewModel

		void IInitializableViewModel.OnViewShown()
		{
			// Populate runs only when shownGate reports open and the app is not in design mode.
			if (!shownGate.IsOpen())
			{
				return;
			}

			if (UIEnvironment.DesignTime)
			{
				return;
			}
			Populate();
		}

		/// <summary>
		/// Marks the setup as in progress.
		/// </summary>
		private void Populate()
		{
			InProgress = true;
		}

		private readonly OneTimeGate shownGate = new();

		#endregion InitializableViewModel

		#region GoToPreviousCommand

		private AsyncUICommand? goToPreviousCommand;

		public AsyncUICommand GoToPreviousCommand
		{
			get
			{
				// The command is created on first access and then reused; its label is the shared
				// Previous text.
				return goToPreviousCommand
					?? (goToPreviousCommand = new AsyncUICommand(
							GoToPreviousAsync
							, CanGoToPreviousAsync)
						{
							// Setting
							TextFunc = _ => Task.FromResult(ShellResources.Global_Previous)
						});
			}
		}

		private Task<bool> CanGoToPreviousAsync(object? arg)
		{
			try
			{
				if (selectedWizard == null)
				{
					throw new InvalidOperationException($"{nameof(selectedWizard)} should not be null.");
				}

				// Example: on the first step IndexOf gives 0, and 0 - 1 is below zero, so the
				// command is disabled; on the fourth step 3 - 1 = 2, so it is enabled.
				return Task.FromResult(WizardSteps.IndexOf(selectedWizard) - 1 >= 0);
			}
			catch (Exception ex)
			{
				return Task.FromException<bool>(ex);
			}
		}

		private Task GoToPreviousAsync(object? arg)
		{
			try
			{
				if (selectedWizard == null)
				{
					throw new InvalidOperationException($"{nameof(selectedWizard)} should not be null.");
				}

				// The range check still guards against IndexOf returning -1 for a step missing
				// from the list, which would give -2 here.
				int index = WizardSteps.IndexOf(selectedWizard) - 1;
				if (index >= 0)
				{
					SelectedWizard = WizardSteps[index];
				}
			}
			catch (Exception ex)
			{
				return Task.FromException(ex);
			}

			return Task.CompletedTask;
		}

		#endregion GoToPreviousCommand

		// Setting
		#region WizardSteps property

		/// <summary>
		/// <see cref="WizardSteps"/> property.
		/// </summary>
		private ObservableCollection<IWizardStep> wizardSteps = new ObservableCollection<IWizardStep>();

		/// <summary>
		/// Wizard steps.
		/// </summary>
		public ObservableCollection<IWizardStep> WizardSteps
		{
			get
			{
				return wizardSteps;
			}
			private set
			{
				Set(ref wizardSteps, value);
			}
		}

		#endregion WizardSteps property
		// Setting
		#region SelectedWizard property

		/// <summary>
		/// <see cref="SelectedWizard"/> property.
		/// </summary>
		private IWizardStep? selectedWizard;

		/// <summary>
		/// Selected wizard.
		/// </summary>
		public IWizardStep? SelectedWizard
		{
			get
			{
				return selectedWizard;
			}
			set
			{
				// Proceed and GoToPreviousAsync both move the wizard through this setter, not the
				// field.
				Set(ref selectedWizard, value);
			}
		}

		#endregion SelectedWizard property

		/// <summary>
		/// Builds the steps in their fixed order. RequiredSettingsVM and OwnerConfirmationVM
		/// receive a lambda that reads the access key from SetupKeyVM when called, so they see the
		/// key entered on the first step rather than a value fixed at construction.
		/// </summary>
		private class WizardStepVMs
		{
			public WizardStepVMs(SetupVM setupVM)
			{
				this.setupVM = AssertArg.IsNotNull(setupVM);

				SetupKeyVM = new SetupKeyVM(setupVM.Proceed);
				SetupIntroVM = new SetupIntroVM(setupVM.Proceed);
				RequiredSettingsVM = new RequiredSettingsVM(setupVM.Proceed, () => SetupKeyVM.GetAccessKeyGuid());
				OwnerCreationVM = new OwnerCreationVM(setupVM.Proceed);
				OwnerConfirmationVM = new OwnerConfirmationVM(setupVM.Proceed, () => SetupKeyVM.GetAccessKeyGuid());

				ViewModels = [SetupKeyVM, SetupIntroVM, RequiredSettingsVM, OwnerCreationVM, OwnerConfirmationVM];
			}
			private readonly SetupVM setupVM;

			public IList<IWizardStep> ViewModels { get; }

			internal SetupKeyVM SetupKeyVM { get; }
			internal SetupIntroVM SetupIntroVM { get; }
			internal RequiredSettingsVM RequiredSettingsVM { get; }
			internal OwnerCreationVM OwnerCreationVM { get; }
			internal OwnerConfirmationVM OwnerConfirmationVM { get; }
		}
	}
}
