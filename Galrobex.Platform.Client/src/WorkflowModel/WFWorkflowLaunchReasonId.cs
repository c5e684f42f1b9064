/*
 * Byte-sized reasons a workflow launches: a scheduled item run or a registered event.
 */
namespace Galrobex.Platform.WorkflowModel;

public enum WFWorkflowLaunchReasonId : byte
{
	ScheduledItemRun = 1,
	RegisteredEventOccurrence = 2,
}
