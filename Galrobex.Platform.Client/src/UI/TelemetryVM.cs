/*
 * Holds the filter for a telemetry query, which is an event kind and an optional creation window.
 * When GetTelemetryCommand runs, it resolves the telemetry RPC service, sends one request and
 * stores the returned page in Page for binding. The filter properties and Page go through Set, so
 * the view sees their changes. While the request runs, the busy tracker is entered, and the
 * command's can-execute check refuses while Busy. At design time the constructor fills Page with
 * two sample events, and the command does nothing.
 */
using System.Collections.ObjectModel;
using Calcium;
using Calcium.Logging;
using Calcium.UIModel.Input;
using Material.Icons;
using ProtoBuf.Grpc;
using Galrobex.Platform.EntityModel;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.Telemetry;
using Galrobex.Platform.Telemetry.RpcTelemetryService;
using Galrobex.Shell;
using Galrobex.Shell.Localizability;
using Galrobex.Shell.UI;

namespace Galrobex.Platform.UI;

public partial class TelemetryVM : VMAdvancedBase
{
    /// <summary>
    /// Sent with the show request that Show publishes, so the shell can tell which kind of view
    /// model this is.
    /// </summary>
    public static readonly Guid ViewModelKindId = Guid.Parse("4300333b-61c1-4f25-b88a-77c239a9f8a7");

    private EntityPage<TelemetryEventMessage>? page;
    private AsyncUICommand? getTelemetryCommand;
    private DateTimeOffset? createdAfterInclusive;
    private DateTimeOffset? createdBeforeExclusive;
    /// <summary>
    /// This default lets a query be sent before the operator picks a kind.
    /// </summary>
    private TelemetryDefinitionId selectedDefinitionId = TelemetryDefinitionId.ConsoleDownloadBegin;

    public TelemetryVM()
        : base(() => ClientResources.Telemetry_TelemetryView_Title)
    {
        // Every member of the enum is offered for selection, and the list is fixed once the object
        // is built.
        TelemetryDefinitionIds = Enum.GetValues<TelemetryDefinitionId>();
        Header = new RegionItemHeader(() => ClientResources.Telemetry_TelemetryView_Title, () => MaterialIconKind.ChartAreaspline);

        // Populate is called here only in design mode, and its body also does nothing outside
        // design time.
        if (UIEnvironment.DesignTime)
        {
            Populate();
        }
    }

    #region Design time

    internal static class DesignTime
    {
        internal static ObservableCollection<TelemetryEventMessage> GetCollection()
            =>
            [
                new TelemetryEventMessage
                {
                    TelemetryDefinitionId = TelemetryDefinitionId.ConsoleDownloadBegin,
                    CreatedOn = DateTime.UtcNow.AddMinutes(-5),
                },
                new TelemetryEventMessage
                {
                    TelemetryDefinitionId = TelemetryDefinitionId.ConsoleDownloadBegin,
                    CreatedOn = DateTime.UtcNow.AddMinutes(-7),
                }
            ];

        internal static EntityPage<TelemetryEventMessage> GetPage()
        {
            var collection = GetCollection();

            return new EntityPage<TelemetryEventMessage>
            {
                ItemCountInTotal = collection.Count,
                Items = collection,
                ItemsPerPage = 10,
                PageCount = 1,
                PageIndexZeroBased = 0,
            };
        }
    }

    #endregion

    #region Overrides

    /// <summary>
    /// At runtime Page stays null until the command loads a page.
    /// </summary>
    protected sealed override void Populate()
    {
        if (UIEnvironment.DesignTime)
        {
            page = DesignTime.GetPage();
        }
    }

    #endregion

    #region Methods related to the TelemetryVM.Page property binding

    public EntityPage<TelemetryEventMessage>? Page
    {
        get => page;
        set => Set(ref page, value);
    }

    /// <summary>
    /// Built lazily on first read, and every later read returns the same command instance.
    /// </summary>
    public AsyncUICommand GetTelemetryCommand => getTelemetryCommand
        ??= new AsyncUICommand(GetTelemetryAsync, CanGetTelemetryAsync);

    private Task<bool> CanGetTelemetryAsync(object? arg)
    {
        try
        {
            // The answer depends only on Busy, so the command is refused while a load is in
            // progress.
            return Task.FromResult(!Busy);
        }
        catch (Exception exc)
        {
            return Task.FromException<bool>(exc);
        }
    }

    private async Task GetTelemetryAsync(object? obj)
    {
        if (UIEnvironment.DesignTime)
        {
            return;
        }

        GetTelemetryEventsResponse? response = null;

        try
        {
            // Disposing the tracker clears the busy state even when resolving the service or the
            // call throws, and this happens before the error dialog is shown.
            using (BusyTracker.EnterBusy())
            {
                var telemetryService = await Dependency.Resolve<IRpcServiceResolver>().ResolveAsync<ITelemetryService>();

                // MinValue and MaxValue are sent as null, which means no bound, just as an unset
                // value is. For example, a before-bound of MaxValue sends null, while a real date
                // is converted to UTC.
                var request = new GetTelemetryEventsRequest
                {
                    CreatedAfterInclusive = CreatedAfterInclusive != DateTimeOffset.MinValue ? CreatedAfterInclusive?.UtcDateTime : null,
                    CreatedBeforeExclusive = CreatedBeforeExclusive != DateTimeOffset.MaxValue && CreatedBeforeExclusive != DateTimeOffset.MinValue ? CreatedBeforeExclusive?.UtcDateTime : null,
                    TelemetryDefinitionId = SelectedDefinitionId,
                };

                response = await telemetryService.GetTelemetryEvents(request);
            }
        }
        catch (Exception exc)
        {
            Log.Error("Unable to get telemetry events", exc);
            await DialogService.ShowErrorAsync(Galrobex.Shell.Localizability.LocalizedResources.ShellResources.Global_ProblemCommunicatingWithServer, null);
        }

        // After a failure, response is still null, so the page shown before stays in place.
        if (response is not null)
        {
            Page = response.TelemetryEventsPage;
        }
    }

    #endregion

    #region Methods related to the TelemetryVM.CreatedAfterInclusive property binding

    public DateTimeOffset? CreatedAfterInclusive
    {
        get => createdAfterInclusive;
        set => Set(ref createdAfterInclusive, value);
    }
    #endregion

    #region Methods related to the TelemetryVM.CreatedBeforeExclusive property binding

    public DateTimeOffset? CreatedBeforeExclusive
    {
        get => createdBeforeExclusive;
        set => Set(ref createdBeforeExclusive, value);
    }
    #endregion

    #region Methods related to the TelemetryVM.SelectedDefinitionId property binding

    public TelemetryDefinitionId SelectedDefinitionId
    {
        get => selectedDefinitionId;
        set => Set(ref selectedDefinitionId, value);
    }

    public IList<TelemetryDefinitionId> TelemetryDefinitionIds { get; }
    #endregion

    /// <summary>
    /// Show publishes a request that makes the shell display this same instance.
    /// </summary>
    public UICommand ShowCommand => showCommand ??= new UICommand(Show)
    {
        IconCharacterFunc = _ => ((MaterialIconKind)2727).ToString(),
    };
}
