/*
 * Classifies an exception as a likely HTTP/2 failure caused by a proxy. It scans the message of
 * the exception and of each inner exception for known phrases.
 */
namespace Galrobex.Platform.RpcModel
{
	/// <summary>
	/// Provides a method to determine whether an exception is likely caused by a proxy rejecting HTTP/2 connections.
	/// </summary>
	internal class ProxyConnectionFailureDetector : IProxyConnectionFailureDetector
	{
		/// <summary>
		/// Checks if the given exception is likely caused by a proxy rejecting HTTP/2 connections.
		/// </summary>
		/// <param name="exception">The exception to evaluate.</param>
		/// <returns>True if the exception is likely caused by a proxy failure, false otherwise.</returns>
		public Boolean IsProbableProxyFailure(Exception exception)
		{
			// Traverse the exception chain to check for known messages
			for (Exception? ex = exception; ex != null; ex = ex.InnerException)
			{
				// Only InnerException is followed, so for an AggregateException only its first
				// inner exception is examined.
				String message = ex.Message;

				// Matching is a case-insensitive substring search, and the first matching phrase
				// ends the walk with true.
				if (message.Contains("Unable to get subchannel from HttpRequestMessage", StringComparison.OrdinalIgnoreCase))
				{
					return true;
				}

				if (message.Contains("Requesting HTTP version 2.0", StringComparison.OrdinalIgnoreCase))
				{
					return true;
				}

				if (message.Contains("unable to establish HTTP/2 connection", StringComparison.OrdinalIgnoreCase))
				{
					return true;
				}
			}

			return false;
		}
	}
}
