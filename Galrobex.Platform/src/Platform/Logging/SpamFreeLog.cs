/*
 * Drops any write whose message text equals the previous message, whatever its level, exception or
 * properties, and forwards the rest to the inner log. For example, messages A, A, B, A produce
 * writes A, B, A.
 */
using System.Runtime.CompilerServices;

using Calcium;
using Calcium.Logging;

namespace Galrobex.Platform.Logging;

public class SpamFreeLog : LogBase
{
	private readonly ILog innerLog;
	private string lastMessage;

	public SpamFreeLog(ILog innerLog)
	{
		this.innerLog = AssertArg.IsNotNull(innerLog);
	}

	public override Task WriteAsync(LogLevel logLevel, string message, Exception exception, IDictionary<string, object> properties,
		[CallerMemberName] string memberName = null,
		[CallerFilePath] string filePath = null,
		[CallerLineNumber] int lineNumber = 0)
	{
		if (message == lastMessage)
			return Task.CompletedTask;

		lastMessage = message;

		return innerLog.WriteAsync(logLevel, message, exception, properties, memberName, filePath, lineNumber);
	}
}
