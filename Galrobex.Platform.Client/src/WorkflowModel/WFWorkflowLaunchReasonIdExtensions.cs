/*
 * Casts a launch reason to its byte database identifier.
 */
namespace Galrobex.Platform.WorkflowModel;

internal static class WFWorkflowLaunchReasonIdExtensions
{
  internal static byte ToDatabaseId(this WFWorkflowLaunchReasonId id)
  {
    return (byte)id;
  }
}
