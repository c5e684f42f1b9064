/*
 * Pairs a workflow's temporary id with the id assigned when the service added it.
 */
using System;

namespace Galrobex.Platform.UI
{
    /// <summary>
    /// EventWorkflowSavedEvent is ... well, a saved event.
    /// </summary>
    public class EventWorkflowSavedEvent
    {
        public Guid SavedId { get; set; }

        public Guid UnsavedId { get; set; }
    }
}
