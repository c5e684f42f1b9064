/*
 * Introduction wizard step that only hands control back to the wizard. It keeps the proceed
 * callback it was given, always reports that it can proceed, and its Next command calls that
 * callback with itself. The first OnViewShown outside design time that finds the gate open calls
 * Populate, which does nothing. NextVisible is false, so the view has to advance the wizard some
 * other way.
 */
using Galrobex.Platform.Localizability;
using Galrobex.Shell.Localizability.LocalizedResources;
using Galrobex.Threading;
using System;
using System.Threading.Tasks;

namespace Galrobex.Platform.UI
{
    public class SetupIntroVM : VMBase, IInitializableViewModel, IWizardStep
    {
        private readonly Action<IWizardStep> proceed;

        /// <summary>
        /// Passing true makes any compiled call to this constructor an error, while parameterless
        /// creation by tooling at run time still works.
        /// </summary>
        [Obsolete("This constructor is for design-time use only. Please use the constructor with parameters.", true)]
        public SetupIntroVM()
            : this((vm) => { })
        {
        }

        private readonly OneTimeGate shownGate = new OneTimeGate();
        private Calcium.UIModel.Input.AsyncUICommand nextCommand;

        public SetupIntroVM(Action<IWizardStep> proceed)
            : base(() => ClientResources.Setup_Blurb_RequiresParsing)
        {
            // A null callback fails here instead of later, when Next would call it.
            this.proceed = proceed ?? throw new ArgumentNullException(nameof(proceed));
        }

        void IInitializableViewModel.OnViewShown()
        {
            if (shownGate.IsOpen() == false)
                return;

            if (Galrobex.Shell.UIEnvironment.DesignTime)
                return;

            Populate();
        }

        private void Populate() { }

        public Task<bool> CanProceedAsync()
            => Task.FromResult(true);

        /// <summary>
        /// The command is built on first access and cached, so every binding shares one instance,
        /// and its label is the shared Next text.
        /// </summary>
        public Calcium.UIModel.Input.AsyncUICommand NextCommand => nextCommand ??= new Calcium.UIModel.Input.AsyncUICommand(NextAsync, canExecute: IsNextEnabledAsync) { TextFunc = arg => Task.FromResult(ShellResources.Global_Next) };
        private Task<bool> IsNextEnabledAsync(object arg) => Task.FromResult(true);
        /// <summary>
        /// The button is hidden even though the command is always enabled.
        /// </summary>
        public bool NextVisible { get => false; }

        /// <summary>
        /// Nothing is awaited, so proceed runs synchronously and an exception from it surfaces
        /// through the returned task.
        /// </summary>
        private async Task NextAsync(object arg)
            => proceed(this);
    }
}
