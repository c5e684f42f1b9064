/*
 * Moves workflow tasks between unassigned and assigned to the user, asynchronously.
 */
using Galrobex.Platform.WorkflowModel.TaskModel.CollectionMessages;

namespace Galrobex.Platform.UI;

public interface ITaskCoordinator
{
    Task AssignToUserAsync(UnassignedTask task);

    Task UnassignFromUserAsync(AssignedTask task);
}
