/*
 * Presents two live lists of task view models: tasks already assigned to the user and tasks the
 * user can claim. Outside design time nothing is loaded on construction. OnViewShown checks a
 * OneTimeGate and then calls Populate. Populate binds each list to a read-only collection from the
 * resolved ICollectionService, wrapped in a ReadOnlyAdaptiveCollection that maps every model entry
 * to a view model. Each view model gets this instance as its ITaskCoordinator, and mapping goes
 * through a per-Id cache so that a task keeps one view model instance.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Calcium;
using Calcium.Collections;
using Calcium.UIModel;
using Material.Icons;
using Galrobex.Threading;
using Galrobex.Shell;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.WorkflowModel.TaskModel;
using Galrobex.Platform.WorkflowModel.TaskModel.CollectionMessages;

namespace Galrobex.Platform.UI
{
    public class TasksVM : VMBase, ITaskCoordinator
    {
        /// <summary>
        /// Adapter kept in a field beside the list it produces; Populate replaces it and publishes
        /// its ReadOnlyObservableCollection through AssignedTasks.
        /// </summary>
        private ReadOnlyAdaptiveCollection<AssignedTaskVM, AssignedTask> adaptiveForAssigned;
        private ReadOnlyObservableCollection<AssignedTaskVM> assignedTaskVMs;

        private ReadOnlyAdaptiveCollection<UnassignedTaskVM, UnassignedTask> adaptiveForUnassigned;
        private ReadOnlyObservableCollection<UnassignedTaskVM> unassignedTaskVMs;

        /// <summary>
        /// Populate runs only when this gate's IsOpen returns true in OnViewShown.
        /// </summary>
        private readonly OneTimeGate shownGate;

        // Caches to keep a stable instance per Id
        private readonly ConcurrentDictionary<Guid, UnassignedTaskVM> unassignedLookup;
        /// <summary>
        /// GetOrAdd may run its factory more than once for concurrent callers but stores and
        /// returns one value per key. Nothing in this class removes entries, so a task that leaves
        /// the source collection and comes back maps to the same view model.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, AssignedTaskVM> assignedLookup;

        [SetsRequiredMembers]
        public TasksVM()
        {
            shownGate = new OneTimeGate();

            unassignedLookup = new ConcurrentDictionary<Guid, UnassignedTaskVM>();
            assignedLookup = new ConcurrentDictionary<Guid, AssignedTaskVM>();

            // Both header parts are lambdas, so the title and icon are read when the header asks
            // for them, not fixed here.
            Header = new RegionItemHeader(() => ClientResources.Tasks_Title, () => MaterialIconKind.CheckboxMultipleMarked);

            // At design time the lists are filled with sample entries here. At run time they stay
            // null until Populate runs, so bindings see no items before the view is shown.
            if (UIEnvironment.DesignTime)
            {
                DesignTimePopulation dtp = new DesignTimePopulation();

                unassignedTaskVMs = new ReadOnlyObservableCollection<UnassignedTaskVM>(dtp.GetUnassignedTasks());
                assignedTaskVMs = new ReadOnlyObservableCollection<AssignedTaskVM>(dtp.GetAssignedTasks());
            }
        }

        public ReadOnlyObservableCollection<AssignedTaskVM> AssignedTasks
        {
            get => assignedTaskVMs;
            // Goes through Set so that replacing the collection in Populate raises change
            // notification and bound views switch to the new list.
            private set => Set(ref assignedTaskVMs, value);
        }

        public ReadOnlyObservableCollection<UnassignedTaskVM> UnassignedTasks
        {
            get => unassignedTaskVMs;
            private set => Set(ref unassignedTaskVMs, value);
        }

        internal void OnViewShown()
        {
            // Populate runs only when the gate reports open and never at design time, where the
            // sample lists from the constructor are kept.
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

        private void Populate()
        {
            // Both collections come from one service and are selected by name; each adapter calls
            // GetAssignedVM or GetUnassignedVM for every model entry.
            ICollectionService collectionService = Dependency.Resolve<ICollectionService>();

            // Assigned tasks
            ReadOnlyObservableCollection<AssignedTask> cacheForAssigned = collectionService.GetReadOnlyCollection<Guid, AssignedTask>("TasksAssignedToUser");
            adaptiveForAssigned = new ReadOnlyAdaptiveCollection<AssignedTaskVM, AssignedTask>(cacheForAssigned, GetAssignedVM);
            AssignedTasks = adaptiveForAssigned.ReadOnlyObservableCollection;

            // Unassigned tasks
            ReadOnlyObservableCollection<UnassignedTask> cacheForUnassigned = collectionService.GetReadOnlyCollection<Guid, UnassignedTask>("TasksAssignableToUser");
            adaptiveForUnassigned = new ReadOnlyAdaptiveCollection<UnassignedTaskVM, UnassignedTask>(cacheForUnassigned, GetUnassignedVM);
            UnassignedTasks = adaptiveForUnassigned.ReadOnlyObservableCollection;
        }

        private UnassignedTaskVM GetUnassignedVM(UnassignedTask arg)
        {
            // The factory captures arg, so the view model wraps the first model instance seen for
            // this Id; later entries with the same Id get that existing view model back.
            return unassignedLookup.GetOrAdd(arg.Id, id => new UnassignedTaskVM(arg, this));
        }

        private AssignedTaskVM GetAssignedVM(AssignedTask arg)
        {
            return assignedLookup.GetOrAdd(arg.Id, id => new AssignedTaskVM(arg, this));
        }

        public async Task AssignToUserAsync(UnassignedTask task)
        {
        }

        public async Task UnassignFromUserAsync(AssignedTask task)
        {
        }

        /// <summary>
        /// Builds one sample task per list with fresh random ids, paired with a coordinator whose
        /// methods complete at once, so interacting with the designer starts no work.
        /// </summary>
        private class DesignTimePopulation
        {
            internal ObservableCollection<AssignedTaskVM> GetAssignedTasks()
            {
                return new ObservableCollection<AssignedTaskVM>
                {
                    new AssignedTaskVM(CreateAssignedTask("Confirm Instructions"), new DesignTimeTaskCoordinator()),
                };
            }

            internal ObservableCollection<UnassignedTaskVM> GetUnassignedTasks()
            {
                return new ObservableCollection<UnassignedTaskVM>
                {
                    new UnassignedTaskVM(CreateUnassignedTask("Validate Code"), new DesignTimeTaskCoordinator()),
                };
            }

            internal static AssignedTask CreateAssignedTask(string title) => new AssignedTask
            {
                Task = new PendingTask
                {
                    PendingInstancePublicId = Guid.NewGuid(),
                    SpacePublicId = Guid.NewGuid(),
                    Title = title
                }
            };

            internal static UnassignedTask CreateUnassignedTask(string title) => new UnassignedTask
            {
                Task = new PendingTask
                {
                    PendingInstancePublicId = Guid.NewGuid(),
                    SpacePublicId = Guid.NewGuid(),
                    Title = title
                }
            };

            private class DesignTimeTaskCoordinator : ITaskCoordinator
            {
                public Task AssignToUserAsync(UnassignedTask task)
                {
                    return Task.CompletedTask;
                }

                public Task UnassignFromUserAsync(AssignedTask task)
                {
                    return Task.CompletedTask;
                }
            }
        }
    }
}
