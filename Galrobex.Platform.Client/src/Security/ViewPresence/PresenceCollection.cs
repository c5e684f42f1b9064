/*
 * Holds one instance of each screen presence type and exposes the same sixteen objects three ways:
 * as named properties, as a read-only dictionary keyed by concrete presence type, and as an
 * indexable, countable list. The constructor fills all three from its arguments, and it builds the
 * list from the dictionary's values. GetEvaluators later casts every list item to
 * IPresenceEvaluator and builds, only once, a map from each evaluator's view model type to that
 * evaluator. ViewPresenceEvaluator uses this map to find the check for a given view.
 */
namespace Galrobex.Platform.Security.ViewPresence;

using System.Collections;
using System.Collections.ObjectModel;

using Galrobex.Platform.UI.ViewPresence;

public class PresenceCollection
    : IPresenceCollection, IReadOnlyList<object>
{
    /// <summary>
    /// Null until GetEvaluators first runs. After that it holds the map from view model type to
    /// evaluator for the life of the object.
    /// </summary>
    private Dictionary<Type, IPresenceEvaluator>? evaluators;
    private readonly object evaluatorsLock = new();
    /// <summary>
    /// Holds the same objects as the values of ItemDictionary, kept as a list for the indexer,
    /// Count and enumeration.
    /// </summary>
    private readonly IReadOnlyList<object> itemList;

    /// <inheritdoc/>
    public IReadOnlyDictionary<Type, IPresenceEvaluator> GetEvaluators()
    {
        // Fast path: once the map exists, it is returned without taking the lock.
        if (this.evaluators == null)
        {
            lock (this.evaluatorsLock) //// So that it only happens once
            {
                // Checked again inside the lock because another thread may have built the map
                // while this one waited. Cast throws if any item does not implement
                // IPresenceEvaluator. ToDictionary throws if two evaluators report the same
                // ViewModelType.
                this.evaluators ??= this.itemList.Cast<IPresenceEvaluator>().ToDictionary(x => x.ViewModelType);
            }
        }

        return this.evaluators;
    }

    /// <summary>
    /// Each argument is stored both in its property and in ItemDictionary, so the two always refer
    /// to the same instances.
    /// </summary>
    internal PresenceCollection(
          AgentsPresence agentsPresence,
          ToolsetEditorPresence toolsetEditorPresence,
          AgentToolsPresence agentToolsPresence,
          ChatPresence chatPresence,
          ProductEngineerPresence productEngineerPresence,
          DeveloperPresence developerPresence,
          RegisteredEventsPresence registeredEventsPresence,
          ModelsPresence modelsPresence,
          OperationsPresence operationsPresence,
          ScheduleItemsPresence scheduleItemsPresence,
          SecretsPresence secretsPresence,
          StoragePresence storagePresence,
          TelemetryPresence telemetryPresence,
          SystemAdministrationPresence systemAdministrationPresence,
          TeamPresence teamPresence,
          TasksPresence tasksPresence)
    {
        this.AgentsPresence = agentsPresence;
        this.ToolsetEditorPresence = toolsetEditorPresence;
        this.AgentToolsPresence = agentToolsPresence;
        this.ChatPresence = chatPresence;
        this.ProductEngineerPresence = productEngineerPresence;
        this.DeveloperPresence = developerPresence;
        this.RegisteredEventsPresence = registeredEventsPresence;
        this.ModelsPresence = modelsPresence;
        this.OperationsPresence = operationsPresence;
        this.ScheduleItemsPresence = scheduleItemsPresence;
        this.SecretsPresence = secretsPresence;
        this.StoragePresence = storagePresence;
        this.TelemetryPresence = telemetryPresence;
        this.SystemAdministrationPresence = systemAdministrationPresence;
        this.TeamPresence = teamPresence;
        this.TasksPresence = tasksPresence;
        
        // Keyed by each object's concrete type, so a caller can fetch a presence by its type
        // without knowing the property name.
        this.ItemDictionary = new ReadOnlyDictionary<Type, object>(new Dictionary<Type, object>
        {
            [typeof(AgentsPresence)] = agentsPresence,
            [typeof(ToolsetEditorPresence)] = toolsetEditorPresence,
            [typeof(AgentToolsPresence)] = agentToolsPresence,
            [typeof(ChatPresence)] = chatPresence,
            [typeof(ProductEngineerPresence)] = productEngineerPresence,
            [typeof(DeveloperPresence)] = developerPresence,
            [typeof(RegisteredEventsPresence)] = registeredEventsPresence,
            [typeof(ModelsPresence)] = modelsPresence,
            [typeof(OperationsPresence)] = operationsPresence,
            [typeof(ScheduleItemsPresence)] = scheduleItemsPresence,
            [typeof(SecretsPresence)] = secretsPresence,
            [typeof(StoragePresence)] = storagePresence,
            [typeof(TelemetryPresence)] = telemetryPresence,
            [typeof(SystemAdministrationPresence)] = systemAdministrationPresence,
            [typeof(TeamPresence)] = teamPresence,
            [typeof(TasksPresence)] = tasksPresence
        });

        // Copied into a list so items can be read by index. Valid indexes run from 0 to Count - 1,
        // which is 15 for the sixteen items.
        this.itemList = this.ItemDictionary.Values.ToList().AsReadOnly();
    }

    /// <inheritdoc />
    public AgentsPresence AgentsPresence { get; }
    
    /// <inheritdoc />
    public ToolsetEditorPresence ToolsetEditorPresence { get; }
    
    /// <inheritdoc />
    public AgentToolsPresence AgentToolsPresence { get; }
    
    /// <inheritdoc />
    public ChatPresence ChatPresence { get; }
    
    /// <inheritdoc />
    public ProductEngineerPresence ProductEngineerPresence { get; }
    
    /// <inheritdoc />
    public DeveloperPresence DeveloperPresence { get; }
    
    /// <inheritdoc />
    public RegisteredEventsPresence RegisteredEventsPresence { get; }
    
    /// <inheritdoc />
    public ModelsPresence ModelsPresence { get; }
    
    /// <inheritdoc />
    internal OperationsPresence OperationsPresence { get; }
    
    /// <inheritdoc />
    public ScheduleItemsPresence ScheduleItemsPresence { get; }
    
    /// <inheritdoc />
    public SecretsPresence SecretsPresence { get; }
    
    /// <inheritdoc />
    public StoragePresence StoragePresence { get; }
    
    /// <inheritdoc />
    public TelemetryPresence TelemetryPresence { get; }
    
    /// <inheritdoc />
    public SystemAdministrationPresence SystemAdministrationPresence { get; }
    
    /// <inheritdoc />
    public TeamPresence TeamPresence { get; }

    /// <inheritdoc />
    public TasksPresence TasksPresence { get; }

    /// <inheritdoc />
    public ReadOnlyDictionary<Type, object> ItemDictionary { get; }

    ///<inheritdoc />
    public object this[int index]
        => this.itemList[index];

    ///<inheritdoc />
    public int Count
        => this.itemList.Count;

    ///<inheritdoc />
    public IEnumerator<object> GetEnumerator()
        => this.itemList.GetEnumerator();

    /// <summary>
    /// Non-generic enumeration hands out the same list enumerator as the generic one.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator()
        => this.itemList.GetEnumerator();
}
