/*
 * Checks an e-mail address in two steps on its trimmed form: first a minimum length of three, then
 * a simple pattern of text, '@', text, '.', text, with no spaces and no extra '@'. Each failure
 * returns a one-entry error set with its own error id and a message from the resource resolver,
 * and success returns a shared empty set. Untyped values go through IsValidObject, which hands
 * them to IsValidObjectViaCoercion.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;
using Calcium.UIModel.Validation;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.PolicyModel;

namespace Galrobex.Platform.Policies
{
    internal partial class EmailAddressPolicy : IPolicy<string>
    {
        /// <summary>
        /// One empty set shared by every successful call.
        /// </summary>
        private static readonly ImmutableHashSet<IDataValidationError> noErrors = Array.Empty<IDataValidationError>().ToImmutableHashSet();

        private readonly IResourceResolver resourceResolver;
        private static class ErrorIds
        {
            /// <summary>
            /// Separate ids tell a length failure from a format failure; a regex timeout also uses
            /// FormatInvalid.
            /// </summary>
            internal static readonly Guid ToShort = new Guid("3820bd07-4dd7-41ae-bef3-594e7d2d6a6f");
            internal static readonly Guid FormatInvalid = new Guid("06a4d4ca-7478-4c28-912f-7395a187ffc8");
        }

        public EmailAddressPolicy(IResourceResolver resourceResolver)
        {
            this.resourceResolver = Calcium.AssertArg.IsNotNull(resourceResolver, nameof(resourceResolver));
        }

        #region Email

        // Matches one or more characters that are not '@' or whitespace, followed by '@',
        // followed by one or more characters that are not '@' or whitespace, followed by '.',
        // followed by one or more characters that are not '@' or whitespace.
        [GeneratedRegex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$")]
        private static partial Regex EmailRegex();

        private const int lengthMin = 3;

        public bool IsValid(string emailAddress, [NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors)
        {
            string? trimmedInput = emailAddress?.Trim();
            // Null counts as too short. Example: " ab " trims to "ab", length 2, so it fails here
            // with the message formatted with 3.
            if (trimmedInput == null || trimmedInput.Length < lengthMin)
            {
                var message = string.Format(this.resourceResolver.GetString(typeof(SharedResources), nameof(SharedResources.Policy_MustBeGreaterThanArg1Characters_Format1)), lengthMin);
                errors = PolicyTool.CreateImmutableHashSet(ErrorIds.ToShort, message);
                return false;
            }

            bool isMatch;
            try
            {
                isMatch = EmailRegex().IsMatch(trimmedInput);
            }
            catch (RegexMatchTimeoutException)
            {
                string message = this.resourceResolver.GetString(typeof(SharedResources), nameof(SharedResources.Global_OperationTimedOut));
                errors = PolicyTool.CreateImmutableHashSet(ErrorIds.FormatInvalid, message);
                return false;
            }

            if (!isMatch)
            {
                string message = this.resourceResolver.GetString(typeof(SharedResources), nameof(SharedResources.Global_Invalid));
                errors = PolicyTool.CreateImmutableHashSet(ErrorIds.FormatInvalid, message);
                return false;
            }

            errors = noErrors;
            return true;
        }

        bool IPolicy.IsValidObject(object? value, [System.Diagnostics.CodeAnalysis.NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors)
        {
            return ((IPolicy<string>)this).IsValidObjectViaCoercion(value, out errors);
        }
        #endregion
    }
}
