/*
 * Chooses the content shown after connecting: the setup screen until system setup is complete,
 * then the space selector. The same choice can run inside an observable that retries with growing
 * delays when it fails.
 */
using Calcium;
using Calcium.Messaging;
using Galrobex.Platform;
using Galrobex.Platform.Data;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.ModelManagement;
using Galrobex.Platform.SystemModel;
using Galrobex.Shell;
using Galrobex.Shell.ApplicationModel.RegionModel;
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Galrobex.Platform.UI
{
    public partial class RootVM
    {
        private void Populate()
        {
        }

        private async Task SelectContentVMAsync()
        {
            var systemConfig = Dependency.Resolve<ISystemConfigurationService>();
            if (await systemConfig.IsSetupCompleteAsync(true))
            {
                disregardSpaceChangedMessage = false;
                ContentVM = Dependency.Resolve<SpaceSelectorVM>();
            }
            else
            {
                // The flag is set before SetupVM becomes content, so space-selection messages are
                // ignored from the moment setup shows; the setup-complete handler clears it.
                disregardSpaceChangedMessage = true;
                ContentVM = Dependency.Resolve<SetupVM>();
            }
        }

        private void InitializeReactivePopulation()
        {
            // Each failure doubles the wait, capped at maxDelay; Scan applies the doubling to the
            // seed on the first error, so retries wait 2, 4, 8, 16, then 30 seconds, and 30 from
            // then on.
            var initialDelay = TimeSpan.FromSeconds(1);
            var maxDelay = TimeSpan.FromSeconds(30);

            // Defer makes every resubscription call SelectContentVMAsync anew, so each retry
            // repeats the setup check.
            _ = Observable.Defer(() =>
                    Observable.FromAsync(SelectContentVMAsync)
                )
                .RetryWhen(errors =>
                    errors
                        .Scan(initialDelay, (delay, _) =>
                            TimeSpan.FromSeconds(System.Math.Min(delay.TotalSeconds * 2, maxDelay.TotalSeconds))
                        )
                        .Select(delay =>
                        {
                            if (log.Value.DebugEnabled)
                                log.Value.Debug($"Retrying after {delay.TotalSeconds} seconds...");
                            // Concat waits for each timer to fire before RetryWhen resubscribes; a
                            // successful run emits once and completes, ending the retries.
                            return Observable.Timer(delay);
                        })
                        .Concat()
                )
                .Subscribe(
                    onNext: _ => { },             // Handle value(s) emitted by SelectContentVM
                    onError: ex => { }
                );

            return;
        }
    }
}
