/*
 * Describes a scheduled workflow for the client. It holds the schedule item, the activity
 * definition's id and creation date, the enabled and published flags, the latest workflow event
 * type, and the tools and plugins of its environment. Attributes request a view model on VMBase
 * and a memento. The entity key is read from the schedule item, not serialized separately.
 */
using System.Collections.Generic;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.Tooling.CollectionMessages;
using Galrobex.Shell.SourceGeneration;
using ProtoBuf;

namespace Galrobex.Platform.Scheduling.CollectionMessages;

[ProtoContract]
[GenerateViewModel (BaseClass = "Galrobex.Platform.UI.VMBase", ViewModelNamespace = "Galrobex.Platform.UI")]
[GenerateMemento]
public class ScheduledWorkflowMessage : IEntity<Guid> {
    [ProtoMember (1)]
    public required Galrobex.Inferencing.PluginModel.Plugins.Scheduler.ScheduleItem ScheduleItem { get; set; }

    [ProtoMember (3)]
    public Guid WFActivityDefinitionPublicId { get; set; } = default!;

    [ProtoMember (4)]
    public DateTime WFActivityDefinitionCreationDate { get; set; } = default!;

    [ProtoMember (5)]
    public bool ScheduleEnabled { get; set; } = default!;

    [ProtoMember (6)]
    public bool WorkflowPublished { get; set; } = default!;

		/// <summary>
		/// When null, no event type is sent.
		/// </summary>
		[ProtoMember (7)]
    public Entities.WFEventTypeId? LatestWFEventTypeId { get; set; } = default!;

    /// <summary>
    /// This is required at construction. The ScheduledWorkflowEnvironmentMessage below starts both
    /// of its lists empty.
    /// </summary>
    [ProtoMember (8)]
    public required ScheduledWorkflowEnvironmentMessage Environment { get; set; }


    /// <summary>
    /// Id is not serialized. It reads ScheduleItem.ExternalId on every access, so ScheduleItem must
    /// be set before Id is used.
    /// </summary>
    [ProtoIgnore]
    public Guid Id {
			get => ScheduleItem.ExternalId;
    }
}

/// <summary>
/// Lists the tools and plugins available to a scheduled workflow's activity.
/// </summary>
[ProtoContract]
public class ScheduledWorkflowEnvironmentMessage {
	/// <summary>
	/// Both lists start empty, but required still makes callers assign them.
	/// </summary>
	[ProtoMember (1, IsRequired = true)]
	public required IList<ToolForActivityMessage> Tools { get; set; } = new List<ToolForActivityMessage> ();

	[ProtoMember (2, IsRequired = true)]
	public required IList<PluginForActivityMessage> Plugins { get; set; } = new List<PluginForActivityMessage> ();
}
