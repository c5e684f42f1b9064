/*
 * Decides whether one string can serve both as a DNS label and as a folder name. It runs a chain
 * of checks, each returning false at the first failure: the string must not be blank, must use
 * only lowercase letters, digits and underscores, at most 63 of them, must not be a reserved
 * Windows device name, and must hold no character the platform forbids in file names.
 * ValidationMessage is the text to show when the check fails.
 */
using System.IO;
using System.Text.RegularExpressions;

namespace Galrobex.Shell.PolicyModel.Policies
{
    public class SubdomainValidator
    {
        public const string ValidationMessage = "Must be lowercase, contain only letters, digits, or underscores, have no spaces, and be valid as both a subdomain and directory name.";

        /// <summary>
        /// The pattern is anchored at both ends, so every character must match. For example
        /// "My-App" fails on the capital letter and the hyphen, while "my_app2" passes.
        /// </summary>
        private static readonly Regex validSubdomainRegex = new Regex(@"^[a-z0-9_]{1,63}\z", RegexOptions.Compiled);

        // Extended list of reserved Windows names (case-insensitive)
        private static readonly string[] reservedWindowsNames = new[]
        {
        "con", "prn", "aux", "nul", "com1", "com2", "com3", "com4", "com5", "com6", "com7", "com8", "com9",
        "lpt1", "lpt2", "lpt3", "lpt4", "lpt5", "lpt6", "lpt7", "lpt8", "lpt9"
    };

        public bool IsValidSubdomainAndDirectoryName(string input)
        {
            // Check for null, empty, or whitespace
            if (string.IsNullOrWhiteSpace(input))
                return false;

            // Basic regex check (applies to subdomain rules and general allowed characters)
            if (!validSubdomainRegex.IsMatch(input))
                return false;

            // Subdomain rules: Must not start or end with a hyphen or dot
            if (input.StartsWith('-') || input.EndsWith('-') || input.StartsWith('.') || input.EndsWith('.'))
                return false;

            // Check against reserved Windows names (case-insensitive)
            foreach (var reservedName in reservedWindowsNames)
            {
                // Only whole-name matches are rejected: "com1" returns false here, but "com10" or
                // "console" go on to the file-name check.
                if (string.Equals(input, reservedName, System.StringComparison.OrdinalIgnoreCase))
                    return false;
            }

            // Check against invalid characters in directory names
            var invalidChars = Path.GetInvalidFileNameChars();
            foreach (var ch in input)
            {
                if (System.Array.IndexOf(invalidChars, ch) >= 0)
                    return false;
            }

            return true;
        }
    }
}
