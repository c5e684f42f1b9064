/*
 * Holds the shared description, regex and format strings that the schedule classes place in their
 * schema attributes, so every schedule describes time of day and start dates the same way.
 */
namespace Galrobex.Platform.Scheduling;

internal class SchemaConstants
{
    public const string TimeOfDayDescription = "The [hours]:[minutes]:[seconds] value representing the time of day. For example, '15:30:00' represents 3:30 PM";
    /// <summary>
    /// Accepts hours 0 to 23 with one or two digits, and always two-digit minutes and seconds. So
    /// '9:05:00' and '23:59:59' match, while '24:00:00' and '09:05' do not.
    /// </summary>
    public const string TimeOfDayPattern = "^([01]?[0-9]|2[0-3]):[0-5][0-9]:[0-5][0-9]$";
    public const string TimeOfDayNotRequiredPrefix = "Avoid setting 'TimeOfDay' unless explicitly required. The system optimizes task timing. Setting this property can lead to suboptimal scheduling.";
    public const string TimeOfDayNotRequired = "In this case, 'TimeOfDay' is an optional property, and if not set, the system will determine when on the day that the task will occur; balancing the load of task execution for multiple users. **Important** 'TimeOfDay' should not be set unless specifically instructor by the user.";
    public const string ThisIsARequiredProperty = "This is a required property.";
    public const string DateTimeFormat = "date-time";
    public const string BeginAfterDescription = "By default, schedule items become active as soon as they are scheduled. This optional property allows the assistent to explicitly specify when the schedule should become active. DO NOT set this property unnecessarily.";
}
