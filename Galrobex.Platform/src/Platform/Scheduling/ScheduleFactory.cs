/*
 * Makes a schedule from its JSON and the name of its type, as the polymorphic JSON converter reads
 * it: "DailySchedule", "WeeklySchedule", "MonthlySchedule", "YearlySchedule" or "IntervalSchedule".
 */
using System.Text.Json;
using Galrobex.Platform.Text.Json;
using Galrobex.Platform.Text.Json.Serialization;

namespace Galrobex.Platform.Scheduling;

public class ScheduleFactory : IJsonTypeFactory<ISchedule>
{
	private static readonly Type[] scheduleTypes = [typeof(DailySchedule), typeof(WeeklySchedule), typeof(MonthlySchedule), typeof(YearlySchedule), typeof(IntervalSchedule)];

	public ISchedule? CreateInstance(string json, string? typeName, JsonSerializerOptions options)
	{
		var type = scheduleTypes.FirstOrDefault(t => string.Equals(JsonNamingConventions.GetTypeName(t.Name), typeName, StringComparison.OrdinalIgnoreCase))
			?? throw new JsonException($"'{typeName}' is not a schedule type. It must be one of: {string.Join(", ", scheduleTypes.Select(t => t.Name))}.");

		return (ISchedule?)JsonSerializer.Deserialize(json, type, options);
	}
}
