/*
 * Schedule run outcomes with implicit values 0 to 3, so reordering changes them.
 */
namespace Galrobex.Platform.Scheduling.RpcScheduleService;

public enum RunResult
{
	Success,
	Cancelled,
	Failed,
	Waiting
}
