/*
 * Enumerates workflow and activity event kinds as byte values from 1 to 10, so a zero value
 * matches no member.
 */
namespace Galrobex.Platform.Entities;

public enum WFEventTypeId : byte
{
    WorkflowLaunched = 1,
    ActivityAwaitingAcceptance = 2,
    ActivityAccepted = 3,
    ActivityAcceptanceCancelled = 4,
    ActivityCompleted = 5,
    Cancelled = 6,
    Faulted = 7,
    Busy = 8,
    Waiting = 9,
    WorkflowCompleted = 10,
}
