using Calcium;
using Galrobex.Inferencing.PluginModel.Plugins.Scheduler;

namespace Galrobex.Inferencing.PluginModel.Plugins.Scheduler
{
    public partial class ReplaceScheduleStrategy : IPluginStrategy<ReplaceScheduleRequest, ReplaceScheduleResponse>
    {
    }
}
