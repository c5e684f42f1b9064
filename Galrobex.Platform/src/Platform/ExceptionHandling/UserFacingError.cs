/*
 * Error payload carried as JSON text: ToString writes it as JSON and TryParse reads it back,
 * returning false when the text is not valid JSON for this type.
 */
using System.Text.Json;

namespace Galrobex.Platform.ExceptionHandling;

public class UserFacingError
{
    public required string UserMessage { get; set; }
    public string? InternalMessage { get; set; }

    public override string ToString()
    {
        return JsonSerializer.Serialize(this);
    }

    public static bool TryParse(
        string? message,
        out UserFacingError? error)
    {
        try
        {
            error = JsonSerializer.Deserialize<UserFacingError>(message!)!;
            return true;
        }
        catch (JsonException)
        {
            error = null;
            return false;
        }
    }
}
