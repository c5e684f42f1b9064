namespace Galrobex.Inferencing.PluginModel.Plugins.Scheduler
{
	public partial class GetScheduleItemHistoryStrategy : IPluginStrategy<GetScheduleItemHistoryRequest, GetScheduleItemHistoryResponse>
	{
	}
}
