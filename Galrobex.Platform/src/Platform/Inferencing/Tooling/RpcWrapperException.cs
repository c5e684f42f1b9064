/*
 * Carries a numeric status code together with the message of another exception, so the two can be
 * encoded as an RPC error response.
 */
using System;

namespace Galrobex.Platform.Inferencing.Tooling;

/// <summary>
/// Represents an exception that wraps an another exception for encoding as an RPC exception response.
/// </summary>
public class RpcWrapperException : Exception
{
    /// <summary>
    /// Initializes a new instance of the <see cref="RpcWrapperException"/> class.
    /// </summary>
    /// <param name="statusCode">The status code.</param>
    /// <param name="ex">The exception.</param>
    public RpcWrapperException(int statusCode, Exception ex)
        : base(ex.Message)
    {
        // Only ex.Message is passed to the base class; the wrapped exception is not set as
        // InnerException, so its type and stack trace are not kept.
        this.StatusCode = statusCode;
    }

    /// <summary>
    /// Gets the status code.
    /// </summary>
    /// <value>
    /// The status code.
    /// </value>
    public int StatusCode { get; }
}
