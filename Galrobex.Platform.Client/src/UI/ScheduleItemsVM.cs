/*
 * Backs the scheduled-tasks list screen: the constructor builds the header, a toolbar holding the
 * delete command, and an empty selection whose changes re-evaluate that command. The task list
 * stays null until the view first reports itself shown, when OnViewShown pulls a read-only
 * collection named "ScheduledWorkflows" from the collection service. At design time, sample tasks
 * are filled in at construction and that load is skipped. ShowItemDetail opens an editor for one
 * task by publishing a request message rather than creating the view itself. Deletion lives in the
 * other half of this partial class.
 */
using Calcium;
using Calcium.Messaging;
using Calcium.Services;
using Calcium.UIModel.Input;
using Material.Icons;
using Microsoft.Extensions.Logging;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.OperationsModel;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.Scheduling;
using Galrobex.Platform.Scheduling.CollectionMessages;
using Galrobex.Platform.Tooling.CollectionMessages;
using Galrobex.Shell;
using Galrobex.Shell.Commanding.ToolbarModel;
using Galrobex.Shell.DialogModel;
using Galrobex.Shell.DialogModel.ToastModel;
using Galrobex.Shell.Localizability;
using Galrobex.Shell.UI;
using Galrobex.Threading;
using ProtoBuf.Grpc;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using RpcOperationsService = Galrobex.Platform.OperationsModel.RpcOperationsService;

namespace Galrobex.Platform.UI;

public partial class ScheduleItemsVM : VMBase
{
    /// <summary>
    /// Tells the compiler this constructor satisfies any required members, so callers can use it
    /// without an object initializer.
    /// </summary>
    [SetsRequiredMembers]
    public ScheduleItemsVM()
    {
        shownGate = new OneTimeGate();
        selectedItems = new ObservableCollection<ScheduledWorkflowMessage>();
        Header = new RegionItemHeader(() => ClientResources.Scheduling_ScheduleItems_Title, () => MaterialIconKind.CalendarClock);

        if (UIEnvironment.DesignTime)
        {
            // Previews get sample tasks here because OnViewShown returns before loading whenever
            // UIEnvironment.DesignTime is set.
            ScheduledWorkflowMessages = new(DesignTime.GetDesignTimeCollection());
        }

        // Reading DeleteCommand here creates it on first access, so the toolbar and later
        // RefreshCommands calls share one command instance.
        toolbarCommands =
        [
            DeleteCommand,
        ];

        Toolbar = new ToolbarVM(new ReadOnlyObservableCollection<IUICommand>(toolbarCommands));

        // Any add, remove or clear in the selection re-runs the delete command's can-execute
        // check, which turns true only once at least one task is selected and the view model is
        // not busy.
        selectedItems.CollectionChanged += (_, _) => RefreshCommands();
    }

    private void RefreshCommands() => DeleteCommand.Refresh();

    /// <summary>
    /// Null until Populate runs, and always null at runtime before the view is shown; the whole
    /// collection is replaced rather than filled item by item.
    /// </summary>
    public ReadOnlyObservableCollection<ScheduledWorkflowMessage>? ScheduledWorkflowMessages
    {
        get;
        private set => Set(ref field, value);
    }

    internal void OnViewShown()
    {
        // Only a call for which shownGate.IsOpen() returns true goes on to load; the gate is
        // created once per view model, in the constructor.
        if (!shownGate.IsOpen()) return;

        if (UIEnvironment.DesignTime) return;

        Populate();
    }

    private void Populate()
    {
        // Resolved at call time rather than in the constructor, so constructing the view model, as
        // at design time, needs no registered collection service.
        var collectionService = Dependency.Resolve<ICollectionService>();

        // The view model receives a read-only collection keyed by Guid, so it never adds or
        // removes tasks itself; deletion goes to the server instead.
        ScheduledWorkflowMessages = collectionService.GetReadOnlyCollection<Guid, ScheduledWorkflowMessage>("ScheduledWorkflows");
    }

    /// <summary>
    /// Created on first read and cached in showDetailCommand.
    /// </summary>
    public ICommand ShowDetailCommand => showDetailCommand ??= new ActionCommand(ShowDetail);

    private void ShowDetail(object arg)
    {
    }

    /// <summary>
    /// Sent as ViewModelKindId with every detail request; the value is the same for all tasks,
    /// while ViewModelId varies per task.
    /// </summary>
    static readonly Guid workflowKindId = Guid.Parse("F0988138-09B7-4CC4-A08D-1429690B0C94");

    public void ShowItemDetail(ScheduledWorkflowMessage message)
    {
        // CreateViewModel is a factory, so the editor and its ScheduledWorkflowMessageVM wrapper
        // are built only if the receiver invokes it; ViewModelId reuses the task's Id.
        var request = new ShowViewModelRequest
        {
            CreateViewModel = () => new ScheduledWorkflowEditorVM(message.Id)
            {
                ScheduledWorkflowMessageVM = new ScheduledWorkflowMessageVM(message),
            },
            ViewModelId = message.Id,
            ViewModelKindId = workflowKindId,
        };

        // Published on the thread pool, so this method returns without waiting for any subscriber
        // to handle the request.
        Messenger.PublishOnThreadPool(request);
    }

    readonly ObservableCollection<IUICommand> toolbarCommands;

    public ToolbarVM Toolbar { get; }

    public ObservableCollection<ScheduledWorkflowMessage> SelectedItems
    {
        get => selectedItems;
        private set => Set(ref selectedItems, value);
    }

    readonly OneTimeGate shownGate;
    ActionCommand? showDetailCommand;
    private ObservableCollection<ScheduledWorkflowMessage> selectedItems;

    /// <summary>
    /// Sample data for previews: five enabled tasks, one per schedule type. The interval sample's
    /// length comes from new Random().Next(1, 100), a whole number of hours from 1 to 99, so it
    /// changes between previews.
    /// </summary>
    internal static class DesignTime
    {
        internal static ObservableCollection<ScheduledWorkflowMessage> GetDesignTimeCollection()
        {
            // Each call builds a fresh environment, so every sample task gets its own plugin list
            // with new plugin ids.
            static ScheduledWorkflowEnvironmentMessage GetEnvironmentMessage()
            {
                return new ScheduledWorkflowEnvironmentMessage
                {
                    Plugins = GetPlugins(),
                    Tools = GetTools(),
                };
            }

            // Samples run daily at 09:30 (FromHours(9.5) is 9 h 30 min), monthly on day 24 at
            // 09:30, weekly on Fridays at 11:30, and yearly on 14 March at 09:30 (MonthOfYear 3,
            // DayOfMonth 14). Monthly and yearly carry EndCriteria with RepetitionsMax and
            // Repetitions both 1; the others pass null. Every schedule Id is 0.
            return
            [
                new ScheduledWorkflowMessage()
                {
                    ScheduleEnabled = true,
                    ScheduleItem = new Galrobex.Inferencing.PluginModel.Plugins.Scheduler.ScheduleItem(new DailySchedule()
                    {
                        Id = 0,
                        TimeOfDay = TimeSpan.FromHours(9.5),
                    },
                    null,
                    new Galrobex.Inferencing.PluginModel.Plugins.Scheduler.ActivityAction(
                        "Run to the Shop",
                        "Put on your shoes.\nOpen the door.\nRun\nBuy milk.")),
                    Environment = GetEnvironmentMessage()
                },

                new ScheduledWorkflowMessage()
                {
                    ScheduleEnabled = true,
                    ScheduleItem = new Galrobex.Inferencing.PluginModel.Plugins.Scheduler.ScheduleItem(new MonthlySchedule()
                    {
                        Id = 0,
                        TimeOfDay = TimeSpan.FromHours(9.5),
                        DayOfMonth = 24,
                    },
                    new EndCriteria()
                    {
                        RepetitionsMax = 1,
                        Repetitions = 1,
                    },
                    new Galrobex.Inferencing.PluginModel.Plugins.Scheduler.ActivityAction(
                        "Get webpage summary",
                        "Download a webpage and send a summary.")),
                    Environment = GetEnvironmentMessage()
                },

                new ScheduledWorkflowMessage()
                {
                    ScheduleEnabled = true,
                    ScheduleItem = new Galrobex.Inferencing.PluginModel.Plugins.Scheduler.ScheduleItem(new WeeklySchedule()
                    {
                        Id = 0,
                        TimeOfDay = TimeSpan.FromHours(11.5),
                        DaysOfWeek =
                        [
                            DayOfWeek.Friday
                        ],
                    },
                    null,
                    new Galrobex.Inferencing.PluginModel.Plugins.Scheduler.ActivityAction(
                        "Go to the library",
                        """
                        Collect books.
                        Hop on the bus.
                        Walk in library.
                        Return books.
                        Borrow new books.
                        """)),
                    Environment = GetEnvironmentMessage()
                },

                new ScheduledWorkflowMessage()
                {
                    ScheduleEnabled = true,
                    ScheduleItem = new Galrobex.Inferencing.PluginModel.Plugins.Scheduler.ScheduleItem(new YearlySchedule()
                    {
                        Id = 0,
                        TimeOfDay = TimeSpan.FromHours(9.5),
                        DayOfMonth = 14,
                        MonthOfYear = 3,
                    },
                    new EndCriteria()
                    {
                        RepetitionsMax = 1,
                        Repetitions = 1,
                    },
                    new Galrobex.Inferencing.PluginModel.Plugins.Scheduler.ActivityAction(
                        "Celebrate anniversary",
                        "Go out to dinner.")),
                    Environment = GetEnvironmentMessage()
                },

                new ScheduledWorkflowMessage()
                {
                    ScheduleEnabled = true,
                    ScheduleItem = new Galrobex.Inferencing.PluginModel.Plugins.Scheduler.ScheduleItem(new IntervalSchedule()
                    {
                        Id = 0,
                        Interval = TimeSpan.FromHours(new Random().Next(1, 100)),
                    },
                    null,
                    new Galrobex.Inferencing.PluginModel.Plugins.Scheduler.ActivityAction(
                        "Check credit card statement",
                        """
                        Log in to bank website.
                        Review credit transaction summary for anomalies.
                        """)),
                    Environment = GetEnvironmentMessage()
                }
            ];
        }

        /// <summary>
        /// Two sample tools, one Required and one NotRequired, so previews show both presence
        /// states.
        /// </summary>
        internal static List<ToolForActivityMessage> GetTools()
        {
            return [
                new ToolForActivityMessage
                {
                    ToolName = "TestTool1",
                    ToolPresence = RpcOperationsService.ToolPresence.Required,
                },
                new ToolForActivityMessage()
                {
                    ToolName = "TestTool2",
                    ToolPresence = RpcOperationsService.ToolPresence.NotRequired,
                }
            ];
        }

        /// <summary>
        /// Three sample plugins; each call yields new PluginPublicId values from Guid.NewGuid.
        /// </summary>
        internal static List<PluginForActivityMessage> GetPlugins()
        {
            PluginForActivityMessage CreateLocal(string prefix)
            {
                // Every name derives from the prefix: "Test1" gives Test1Plugin, Test1Description,
                // Test1Type and Test1Plugin1ForStringParser.
                return new PluginForActivityMessage
                {
                    PluginName = prefix + "Plugin",
                    Description = prefix + "Description",
                    TypeName = prefix + "Type",
                    PluginNameForStringParser = prefix + "Plugin1ForStringParser",
                    PluginPublicId = Guid.NewGuid(),
                };
            }

            return
            [
                CreateLocal("Test1"),
                CreateLocal("Test2"),
                CreateLocal("Test3")
            ];
        }
    }
}
