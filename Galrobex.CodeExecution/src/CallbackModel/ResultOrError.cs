/*
 * Carries a callback's outcome as either a result or a flattened exception, and on the receiving
 * side turns a flattened exception back into a thrown CallbackException. ThrowIfException passes a
 * null result through, while ThrowIfExceptionOrNullResult also treats null as a failure.
 */
namespace Galrobex.CodeExecution.CallbackModel;

using Galrobex.CodeExecution.Logging;

public class ResultOrError<T>
{
    public T? Result { get; set; }
    public ExceptionForLogging? Exception { get; set; }

    public ResultOrError(T? result)
    {
        Result = result;
    }

    public ResultOrError(Exception exception)
    {
        // Only the top-level message is kept; GuestLog, by contrast, appends the base exception's
        // message.
        Exception = new ExceptionForLogging
        {
            Message = exception.Message,
            StackTrace = exception.StackTrace,
            ExceptionTypeName = exception.GetType().Name
        };
    }

    public ResultOrError(ExceptionForLogging exception)
    {
        Exception = exception;
    }

    public T? ThrowIfException()
    {
        if (Exception == null)
        {
            // May return null when no exception was recorded.
            return Result;
        }

        else
        {
            throw Exception.ToCallbackException();
        }
    }

    public T ThrowIfExceptionOrNullResult()
    {
        // Runs first, so a recorded exception always wins over a null result.
        ThrowIfException();

        T? result = Result;

        if (result == null)
        {
            throw new Exception("Callback produced null result.");
        }

        return result;
    }
}

public class CallbackException : Exception
{
    private readonly string stackTrace;

    public CallbackException(string message, string? stackTrace) : base(message)
    {
        // A null stack trace is replaced with fixed text, so StackTrace never returns null.
        this.stackTrace = stackTrace ?? "Stack trace not available.";
    }

    public override string StackTrace
    {
        get { return stackTrace; }
    }
}

public static class ExceptionForLoggingExtensions
{
    public static CallbackException ToCallbackException(this ExceptionForLogging exceptionForLogging)
    {
        // Example: type "IOException" and message "disk full" become "'IOException': disk full".
        return new CallbackException("'" + exceptionForLogging.ExceptionTypeName + "': " + exceptionForLogging.Message, exceptionForLogging.StackTrace);
    }
}
