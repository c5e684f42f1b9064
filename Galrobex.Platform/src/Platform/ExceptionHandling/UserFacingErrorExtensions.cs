/*
 * Recovers a UserFacingError embedded as JSON in an exception message; a null exception, no match,
 * or text that fails to parse all yield null.
 */
using System;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace Galrobex.Platform.ExceptionHandling;
public static partial class UserFacingErrorExtensions
{
    /// <summary>
    /// The lazy quantifiers end the match at the first closing brace after UserMessage, so Failed
    /// {"UserMessage":"Retry"} now captures {"UserMessage":"Retry"}.
    /// </summary>
    private const string jsonPattern = @"(\{.*?""UserMessage"".*?\})";

    public static UserFacingError? GetUserFacingError(this Exception exception)
    {
        if (exception == null)
        {
            return null;
        }

        string? json = ExtractJson(exception.Message);

        if (string.IsNullOrWhiteSpace(json))
        {
            return null;
        }

        _ = UserFacingError.TryParse(json, out var userFacingError);
        return userFacingError;
    }

    [GeneratedRegex(jsonPattern)]
    private static partial Regex JsonRegex();

    private static string? ExtractJson(string text)
    {
        var match = JsonRegex().Match(text);
        return match.Success ? match.Value : null;
    }
}
