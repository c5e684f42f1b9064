/*
 * Wraps one claimable task for display and turns a change of its Assigned flag into a call to
 * assign it to the user. Each PropertyChanged for Assigned passes AssignAsync to the resolved
 * ISafeExecutor for thread-pool execution. Busy marks the span of the coordinator call.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.ComponentModel;
using Calcium;
using Calcium.UIModel;
using Galrobex.Shell.ComponentModel;
using Galrobex.Platform.WorkflowModel.TaskModel.CollectionMessages;

namespace Galrobex.Platform.UI
{
    public class UnassignedTaskVM : ViewModelBase
    {
        private readonly UnassignedTask task; // backing entry
        private readonly ITaskCoordinator taskCoordinator;

        private bool assigned;
        private bool busy;
        private int inFlight;

        public UnassignedTaskVM(UnassignedTask unassignedTask, ITaskCoordinator taskCoordinator)
        {
            task = unassignedTask ?? throw new ArgumentNullException(nameof(unassignedTask));
            this.taskCoordinator = taskCoordinator ?? throw new ArgumentNullException(nameof(taskCoordinator));

            PropertyChanged += UponPropertyChanged;
        }

        private void UponPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Assigned))
            {
                // Resolved per change; the handler queues the work and returns at once, so the
                // property setter never waits on the assign call.
                Dependency.Resolve<ISafeExecutor>().RunOnThreadPool(AssignAsync);
            }
        }

        public string Title => task.Task.Title;

        public bool Assigned
        {
            get => assigned;
            set => Set(ref assigned, value);
        }

        public bool Busy
        {
            get => busy;
            set => Set(ref busy, value);
        }

        private async Task AssignAsync()
        {
            // Ignores changes made while an assign call is still in flight instead of starting a
            // second call for the same task.
            if (Interlocked.CompareExchange(ref inFlight, 1, 0) != 0)
            {
                return;
            }

            try
            {
                Busy = true;
                await taskCoordinator.AssignToUserAsync(task);
            }
            finally // Always reset the busy flag, regardless of success or failure
            {
                Busy = false;
                Interlocked.Exchange(ref inFlight, 0);
            }
        }
    }
}
