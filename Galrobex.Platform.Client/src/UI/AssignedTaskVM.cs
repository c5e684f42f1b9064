/*
 * Wraps one assigned task for display and turns a change of its Assigned flag into an unassign
 * call. Each PropertyChanged for Assigned hands UnassignAsync to the resolved ISafeExecutor to run
 * on the thread pool. Busy stays true while the coordinator call is in progress.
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
    public class AssignedTaskVM : ViewModelBase
    {
        private readonly AssignedTask task; // backing entry
        private readonly ITaskCoordinator taskCoordinator;

        private bool assigned;
        private bool busy;
        private int unassignRunning;

        public AssignedTaskVM(AssignedTask assignedTask, ITaskCoordinator taskCoordinator)
        {
            task = assignedTask ?? throw new ArgumentNullException(nameof(assignedTask));
            this.taskCoordinator = taskCoordinator ?? throw new ArgumentNullException(nameof(taskCoordinator));

            PropertyChanged += UponPropertyChanged;
        }

        private void UponPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Assigned))
            {
                // The executor is resolved on each change rather than stored, and the handler
                // returns without waiting for the unassign call.
                Dependency.Resolve<ISafeExecutor>().RunOnThreadPool(UnassignAsync);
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

        private async Task UnassignAsync()
        {
            // A change that arrives while a call is still running is dropped rather than queued,
            // so the coordinator sees at most one call at a time from this view model.
            if (Interlocked.CompareExchange(ref unassignRunning, 1, 0) != 0)
            {
                return;
            }

            try
            {
                Busy = true;
                await taskCoordinator.UnassignFromUserAsync(task);
            }
            finally // Always reset the busy flag, regardless of success or failure
            {
                Busy = false;
                Interlocked.Exchange(ref unassignRunning, 0);
            }
        }
    }
}
