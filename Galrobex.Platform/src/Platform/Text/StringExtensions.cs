/*
 * Guards a string by throwing when it is null, empty or whitespace only, otherwise returning it
 * unchanged so the call chains inline.
 */
namespace Galrobex.Platform.Text
{
    public static class StringExtensions
    {
        public static string ThrowIfNullOrEmpty(this string text, string? message = null)
        {
            // Whitespace-only text such as "  " also throws.
            if (string.IsNullOrWhiteSpace(text))
                throw new InvalidOperationException(message ?? "String cannot be null or empty.");

            return text;
        }

        /// <summary>
        /// The caller picks the exception type; the factory receives the given message or the
        /// default text.
        /// </summary>
        public static string ThrowIfNullOrEmpty<TException>(this string text, Func<string, TException> exceptionFactory, string? message = null)
            where TException : Exception
        {
            if (string.IsNullOrWhiteSpace(text))
                throw exceptionFactory(message ?? "String cannot be null or empty.");

            return text;
        }
    }
}
