/*
 * Adds nested logging scopes on top of another ILog. BeginScope links a new node to the current
 * one in an AsyncLocal chain, so each async flow sees its own scope stack, and disposing the
 * returned handle steps back to the parent. WriteAsync walks that chain, merges scope fields into
 * the entry's properties, adds a Scope path built from the scope messages, and forwards everything
 * to the wrapped log with the original caller information.
 */
using System.Runtime.CompilerServices;

using Calcium;
using Calcium.Logging;

namespace Galrobex.Platform.Logging;

/// <summary>Wraps a base logger and automatically applies the current scope to logs.</summary>
public class ScopedLog : LogBase, IScopedLog
{
	private readonly ILog baseLog;
	/// <summary>
	/// Holds the innermost scope for the current async flow, or null when no scope is open. Child
	/// flows inherit the value, but scope changes made inside them do not flow back to the caller.
	/// </summary>
	private readonly AsyncLocal<ScopeNode> currentScope = new();

	public ScopedLog(ILog baseLog)
	{
		this.baseLog = baseLog ?? throw new ArgumentNullException(nameof(baseLog));
	}

	/// <summary>
	/// Reads and writes go straight to the wrapped log, so changing the level here changes it for
	/// every user of that log.
	/// </summary>
	public override LogLevel MinimumLogLevel
	{
		get => baseLog.MinimumLogLevel;
		set => baseLog.MinimumLogLevel = value;
	}

	/// <summary>Begin a log scope with a message.</summary>
	/// <param name="scopeMessage">The message to include in the scope.</param>
	public IDisposable BeginScope(string scopeMessage)
	{
		ScopeNode previous = currentScope.Value;
		ScopeNode current = new(scopeMessage, previous, null);

		currentScope.Value = current;

		return new ScopeDisposable(this, current);
	}

	/// <summary>Begin a log scope with fields.</summary>
	/// <param name="fields">The fields to include in the scope.</param>
	public IDisposable BeginScope(IReadOnlyDictionary<string, object> fields)
	{
		AssertArg.IsNotNull(fields);

		ScopeNode previous = currentScope.Value;
		// A field-only scope gets an empty message, which GetScopePath skips, so it adds fields
		// but no path segment.
		ScopeNode current = new(string.Empty, previous, fields);

		currentScope.Value = current;

		return new ScopeDisposable(this, current);
	}

	/// <inheritdoc />
	public override async Task WriteAsync(LogLevel logLevel, string message, Exception exception, IDictionary<string, object> properties,
		[CallerMemberName] string memberName = null,
		[CallerFilePath] string filePath = null,
		[CallerLineNumber] int lineNumber = 0)
	{
		if (logLevel < MinimumLogLevel)
			return;

		// Add scope path to properties if there is a scope
		IDictionary<string, object> finalProperties = properties;
		ScopeNode current = currentScope.Value;

		if (current != null)
		{
			// Collect all fields from all scopes (most recent first)
			Dictionary<string, object> allFields = null;

			// The walk goes from innermost to outermost, and the first value seen for a key wins:
			// explicit properties beat scope fields, and inner scopes beat outer ones.
			for (ScopeNode node = current; node != null; node = node.Parent)
			{
				if (node.Fields is { Count: > 0 })
				{
					// The copy is made lazily, only once a scope with fields is found; writes
					// without scope fields copy the caller's dictionary only to add the scope path.
					allFields ??= properties != null
						? new Dictionary<string, object>(properties)
						: new Dictionary<string, object>();

					// Add fields from this scope (don't overwrite existing ones from parent scopes
					// or explicit properties)
					foreach (KeyValuePair<string, object> field in node.Fields)
					{
						if (!allFields.ContainsKey(field.Key))
						{
							allFields[field.Key] = field.Value ?? string.Empty;
						}
					}
				}
			}

			// If we found fields in scopes, use the combined dictionary
			if (allFields != null)
			{
				finalProperties = allFields;
			}

			// Add scope path for debugging
			string scopePath = current.GetScopePath();

			if (!string.IsNullOrWhiteSpace(scopePath))
			{
				// A copy, so the caller's own dictionary never gets the Scope entry
				finalProperties = allFields ?? (properties != null
					? new Dictionary<string, object>(properties)
					: new Dictionary<string, object>());
				// This replaces any property already named Scope.
				finalProperties["Scope"] = scopePath;
			}
		}

		await baseLog.WriteAsync(logLevel, message, exception, finalProperties, memberName, filePath, lineNumber).NoSync();
	}

	/// <summary>Gets the current scope path (for debugging).</summary>
	public string GetCurrentScopePath()
	{
		return currentScope.Value?.GetScopePath() ?? string.Empty;
	}

	private sealed class ScopeNode
	{
		public ScopeNode(string scopeMessage, ScopeNode parent, IReadOnlyDictionary<string, object> fields)
		{
			ScopeMessage = scopeMessage;
			Parent = parent;
			Fields = fields;
		}

		public string ScopeMessage { get; }
		public ScopeNode Parent { get; }
		public IReadOnlyDictionary<string, object> Fields { get; }

		public string GetScopePath()
		{
			Stack<string> scopes = new Stack<string>();

			// The walk runs inner to outer and the stack reverses it, so opening "Request" and
			// then "Load" gives "Request -> Load".
			for (ScopeNode node = this; node != null; node = node.Parent)
			{
				if (!string.IsNullOrWhiteSpace(node.ScopeMessage))
				{
					scopes.Push(node.ScopeMessage);
				}
			}

			return string.Join(" -> ", scopes);
		}
	}

	private class ScopeDisposable : IDisposable
	{
		private readonly ScopedLog scopedLog;
		private readonly ScopeNode node;

		public ScopeDisposable(ScopedLog scopedLog, ScopeNode node)
		{
			this.scopedLog = scopedLog;
			this.node = node;
		}

		public void Dispose()
		{
			// Restore the parent scope
			if (scopedLog.currentScope.Value == node)
			{
				scopedLog.currentScope.Value = node.Parent;
			}
		}
	}
}
