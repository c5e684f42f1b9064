/*
 * Declares a response type for replacing a schedule, with no members.
 */
using System.Text.Json.Serialization;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins.Scheduler;

public class ReplaceScheduleResponse
{
}
