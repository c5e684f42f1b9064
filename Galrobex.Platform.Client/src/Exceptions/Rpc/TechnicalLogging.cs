/*
 * Technical log entries for failed operations: an entry names the event, its severity and its
 * details, and, for a failed RPC call, the call's status. Log.Technical writes entries at their
 * severity. TryHandle reports a failed RPC call as a failed tracked operation.
 */
using System.Diagnostics.CodeAnalysis;
using Calcium.Logging;
using Calcium.Services;
using Galrobex.Platform.Entities;
using Galrobex.Platform.Eventing;
using Galrobex.Platform.Exceptions.Rpc;
using Galrobex.Platform.Tooling.CollectionMessages;
using Grpc.Core;

namespace Galrobex.Platform.Exceptions.Rpc
{
	public enum LogEntrySeverity
	{
		Error,
		Fatal,
	}

	public class RpcLogEntryFormatter(RpcException exception)
	{
		public override string ToString() => $"{exception.StatusCode}: {exception.Status.Detail}";
	}

	public class TechnicalLog(ILog log)
	{
		public void Error(LogEntry entry) => log.Error(entry.Message ?? string.Empty);

		public void Fatal(LogEntry entry, Exception exception) => log.Fatal(entry.Message ?? string.Empty, exception);
	}

	public static class TechnicalLogExtensions
	{
		extension(ILog log)
		{
			public TechnicalLog Technical => new(log);
		}

		public static bool TryHandle(this RpcException exception, TrackingProgressMessageFactory factory)
		{
			Dependency.Resolve<IMessenger>().PublishOnThreadPool(factory.CreateFailure(exception));
			return true;
		}
	}
}

namespace Galrobex.Platform.Entities
{
	public partial class LogEntry
	{
		[SetsRequiredMembers]
		public LogEntry(EventIds eventId, LogEntrySeverity severity, object details)
			: this(null, eventId, severity, details)
		{
		}

		[SetsRequiredMembers]
		public LogEntry(RpcLogEntryFormatter? formatter, EventIds eventId, LogEntrySeverity severity, object details)
		{
			EntryTime = DateTime.UtcNow;
			LogLevel = severity.ToString();
			Type = eventId.ToString();
			Message = formatter is null ? $"{eventId}: {details}" : $"{eventId}: {formatter} {details}";
		}
	}
}
