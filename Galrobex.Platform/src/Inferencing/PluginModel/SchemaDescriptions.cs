/*
 * Holds shared description text for schema fields, so request and response types can reuse one
 * wording for correlation numbers and for success and failure fields.
 */
namespace Galrobex.Inferencing.PluginModel;

internal class SchemaDescriptions
{
    public static class RequestDescriptions
	{
		public const string CorrelationId = "This number starts at 1 and can be incremented by 1 by the assistant for each new notification request.\r\nThis value is returned in the response by the system.\r\nIt allows the assistant to keep track of multiple requests.";
	}

	public static class ResponseDescriptions
	{
		public const string Success = "Indicates the result of the call.\r\nIf the value is false, the failureReason element may contain\r\na description of why the failure occurred.";

		public const string FailureReason = "If 'success' is false, then this field\r\nmay describe why the API call failed.";
	}
}
