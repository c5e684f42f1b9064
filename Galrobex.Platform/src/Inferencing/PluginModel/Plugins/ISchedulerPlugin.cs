/*
 * Tool contract for scheduled instructions that the assistant performs later without the
 * conversation. There is no update call: the descriptions tell the model to change an item by
 * removing it and adding a new one, using GetScheduleItems to find the id and
 * GetScheduleItemHistory to check past runs.
 */
using Calcium.InversionOfControl;
using Galrobex.Inferencing.PluginModel.Plugins.Scheduler;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins
{
    [GenerateSchema(Name = PluginName)]
    [DefaultType(typeof(SchedulerPluginForTesting), Singleton = true)]
    public interface ISchedulerPlugin : IPlugin
    {
        public const string PluginName = "Scheduler";
        
        
        /// <summary>
        /// Regular strings with \r\n escapes, so the model sees CRLF line breaks; the text calls
        /// the add method 'addScheduleItem', so renaming AddScheduleItem leaves this reference
        /// stale.
        /// </summary>
        [SchemaMethod(Description = "Removes a schedule item from the user's list.\r\nThis prevents the instructions that are associated with the scheduled item from being performed.\r\nA user may request that a scheduled item be removed, in which case the assistant should call this endpoint.\r\nIf the assistant needs to make a change to an existing 'ScheduleItem', the assistant should\r\nfirst use this method to remove the existing 'ScheduleItem'\r\nfollowed by the 'addScheduleItem' method to save the 'ScheduleItem' with updated values.")]
        Task<RemoveScheduleItemResponse> RemoveScheduleItem(
            RemoveScheduleItemRequest request, PluginContext pluginContext);

        
        [SchemaMethod(Description = "Retrieves the list of scheduled items for the user.\r\nThis list can be used by the assistant to provide details of scheduled items back to the user.\r\nIt can also be used by the assistant to find the 'id' of a particular scheduled item\r\nthat the user might request to be removed.")]
        Task<GetScheduleItemsResponse> GetScheduleItems(
            GetScheduleItemsRequest request, PluginContext pluginContext);

        
        /// <summary>
        /// Names the five schedule kinds the model may pass, so adding or dropping a schedule type
        /// means updating this list. The text also warns that the instructions must stand alone,
        /// because the conversation is unavailable at run time.
        /// </summary>
        [SchemaMethod(Description = "Adds instructions that are set to be performed according to the provided 'schedule' parameter,\r\nwhich can be of type 'DailySchedule', 'WeeklySchedule', 'MonthlySchedule', 'YearlySchedule', or 'IntervalSchedule'.\r\nThe assistant will not have access to the conversation later, so it's important to capture all pertinent information on how to complete the task.")]
        Task<AddScheduleItemResponse> AddScheduleItem(
            AddScheduleItemRequest request, PluginContext pluginContext);
        
        
        [SchemaMethod(Description = "Retrieves the execution history for a Schedule Item, allowing the assistant to see when the activity failed or succeeded, or in which state it is currently in.")]
        Task<GetScheduleItemHistoryResponse> GetScheduleItemHistory(
            GetScheduleItemHistoryRequest request, PluginContext pluginContext);
    }
}
