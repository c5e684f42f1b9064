/*
 * An exception that can carry an error Guid alongside the usual message and inner exception.
 */
namespace Galrobex.Platform;

public class PlatformException : Exception
{
    public PlatformException()
    {
    }

    public PlatformException(Guid? errorId = null)
    {
        SetErrorId(errorId);
    }

    public PlatformException(string message, Exception innerException, Guid? errorId = null) : base(message, innerException)
    {
        SetErrorId(errorId);
    }

    public PlatformException(string message, Guid? errorId = null) : base(message)
    {
        SetErrorId(errorId);
    }

    public Guid ErrorId { get; set; }

    /// <summary>
    /// A null id leaves ErrorId at its default Guid.Empty, the same as the parameterless
    /// constructor.
    /// </summary>
    private void SetErrorId(Guid? errorId)
    {
        if (errorId.HasValue)
        {
            ErrorId = errorId.Value;
        }
    }
}
