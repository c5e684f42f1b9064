/*
 * Makes passwords by rejection sampling: it draws a random string and keeps it if it covers enough
 * of four categories (lowercase, uppercase, digit, other), else it draws again, throwing once
 * maxAttempts draws have all failed. Both overloads first reject a length shorter than the
 * category count, since each category needs at least one character. The charset overload also
 * checks that its characters span enough categories, so an impossible request fails before any
 * draw. The built-in set overload can only find out by using up its attempts.
 */
namespace Galrobex.Security;

public static class PasswordGenerator
{
    public static string GeneratePassword(
        this RandomStringGenerator generator,
        uint length,
        RandomStringGenerator.CharacterSet characterSet,
        uint requiredDistinctCategories = 3,
        uint maxAttempts = 1024)
    {
        if (length < requiredDistinctCategories)
            throw new ArgumentException(
                "Length must be at least the number of required categories.",
                nameof(length));

        for (var attempt = 0u; attempt < maxAttempts; attempt++)
        {
            // A length above int.MaxValue becomes negative in this cast, and Generate then throws
            // ArgumentOutOfRangeException.
            var candidate = generator.Generate((int)length, characterSet);

            if (MeetsCategoryRequirement(candidate, requiredDistinctCategories))
                return candidate;
        }

        // A requirement above 4 can never be met, so such a call always ends here after
        // maxAttempts draws, and a maxAttempts of 0 ends here at once.
        throw new InvalidOperationException(
            $"Failed to generate a compliant password after {maxAttempts} attempts. " +
            $"Consider using the overload that accepts an explicit charset so it can be validated.");
    }

    public static string GeneratePassword(
        this RandomStringGenerator generator,
        uint length,
        IReadOnlyList<char> chars,
        uint requiredDistinctCategories = 3,
        uint maxAttempts = 1024)
    {
        if (length < requiredDistinctCategories)
            throw new ArgumentException(
                "Length must be at least the number of required categories.",
                nameof(length));

        if (CountDistinctCategories(chars) < requiredDistinctCategories)
            throw new InvalidOperationException(
                "Provided character set does not contain enough distinct categories.");

        for (var attempt = 0; attempt < maxAttempts; attempt++)
        {
            var candidate = generator.Generate((int)length, chars);

            if (MeetsCategoryRequirement(candidate, requiredDistinctCategories))
                return candidate;
        }

        throw new InvalidOperationException(
            $"Failed to generate a compliant password after {maxAttempts} attempts.");
    }

    private static bool MeetsCategoryRequirement(string value, uint requiredDistinctCategories)
    {
        bool hasLower = value.Any(char.IsLower);
        bool hasUpper = value.Any(char.IsUpper);
        bool hasDigit = value.Any(char.IsDigit);
        // Anything that is not a letter or digit, including a space, counts as a symbol, while a
        // letter that is neither lower nor upper case counts in no category.
        bool hasSymbol = value.Any(c => !char.IsLetterOrDigit(c));

        var distinct = (hasLower ? 1 : 0)
                     + (hasUpper ? 1 : 0)
                     + (hasDigit ? 1 : 0)
                     + (hasSymbol ? 1 : 0);

        return distinct >= requiredDistinctCategories;
    }

    private static uint CountDistinctCategories(IReadOnlyList<char> chars)
    {
        var hasLower = false;
        var hasUpper = false;
        var hasDigit = false;
        var hasSymbol = false;

        for (var i = 0; i < chars.Count; i++)
        {
            var c = chars[i];

            // Each character falls into exactly one branch, so anything that is not lower, upper
            // or digit, even a caseless letter, counts as a symbol here.
            if (char.IsLower(c))
                hasLower = true;
            else if (char.IsUpper(c))
                hasUpper = true;
            else if (char.IsDigit(c))
                hasDigit = true;
            else
                hasSymbol = true;
        }

        return (uint)(hasLower ? 1 : 0)
             + (uint)(hasUpper ? 1 : 0)
             + (uint)(hasDigit ? 1 : 0)
             + (uint)(hasSymbol ? 1 : 0);
    }
}
