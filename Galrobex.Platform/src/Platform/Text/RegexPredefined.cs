/*
 * Provides source-generated regular expressions for identifiers, resource names, person names,
 * HTTP URLs and header values, and maps each one to a localized description of the rule it
 * enforces. Each pattern is anchored with ^ and $, so it must match the whole input.
 * GetLocalizedDescription looks the regex up in a dictionary built with RegexEqualityComparer and
 * runs the stored delegate. That delegate reads a SharedResources string through the
 * IResourceResolver the caller passes in.
 */
using System.CodeDom.Compiler;
using System.Text.RegularExpressions;
using Calcium;
using Galrobex.Platform.Localizability;

namespace Galrobex.Platform.Text
{
    public static partial class RegexPredefined
    {
        /// <summary>
        /// The + quantifier means an empty string fails; only ASCII letters and digits are
        /// accepted.
        /// </summary>
        [GeneratedRegex("^[a-zA-Z0-9]+$")]
        public static partial Regex AlphaNumericNoSpaces();

        [GeneratedRegex("^[a-zA-Z0-9 ]+$")]
        public static partial Regex AlphaNumericWithSpaces();

        [GeneratedRegex("^[_a-zA-Z0-9 ]+$")]
        public static partial Regex AlphaNumericWithSpacesOrUnderscores();

        [GeneratedRegex("^[_a-zA-Z0-9]+$")]
        public static partial Regex AlphaNumericWithUnderscores();

        /// <summary>
        /// First and last characters are separate terms, so at least two characters are needed. An
        /// underscore is taken only when the lookahead sees a letter or digit next, so "a_b"
        /// matches while "a__b", "_ab" and "a" fail.
        /// </summary>
        [GeneratedRegex("^[A-Za-z0-9](?:[A-Za-z0-9]|_(?=[A-Za-z0-9]))*[A-Za-z0-9]$")]
        public static partial Regex AlphaNumericWithUnderscoresNoEdgeOrDoubleUnderscores();

        /// <summary>
        /// Same shape as the previous pattern, but the first character must be a letter, so "1ab"
        /// fails while "ab1" matches.
        /// </summary>
        [GeneratedRegex("^[A-Za-z](?:[A-Za-z0-9]|_(?=[A-Za-z0-9]))*[A-Za-z0-9]$")]
        public static partial Regex AlphaNumericWithUnderscoresNoEdgeOrDoubleUnderscoresOrLeadingNumber();

        /// <summary>
        /// There is no separate final term, so a single "a" matches. A trailing dash still fails
        /// because every dash must be followed by a letter or digit; "a-b" matches, "a--b" and "a-"
        /// do not.
        /// </summary>
        [GeneratedRegex("^[a-zA-Z0-9](?:[a-zA-Z0-9]|-(?=[a-zA-Z0-9]))*$")]
        public static partial Regex AlphaNumericDashesNoDoubleDashesAndCannotStartOrEndWithDashes();

        /// <summary>
        /// Dot, dash and underscore each need a letter or digit right after them, so "a._b" and
        /// "a." fail.
        /// </summary>
        [GeneratedRegex("^[A-Za-z0-9](?:[A-Za-z0-9]|[._-](?=[A-Za-z0-9]))*$")]
        public static partial Regex AlphaNumericDotsDashesUnderscores_NoConsecutive_NoEdgeSeparators();

        [GeneratedRegex("^[A-Za-z0-9](?:[A-Za-z0-9]|[._/-](?=[A-Za-z0-9]))*$")]
        public static partial Regex AlphaNumericDotsDashesUnderscoresSlashes_NoConsecutive_NoEdgeSeparators();

        /// <summary>
        /// \p{L} and \p{N} accept letters and digits from any script, not just ASCII.
        /// </summary>
        [GeneratedRegex("^[\\p{L}\\p{N}](?:[\\p{L}\\p{N}]|-(?=[\\p{L}\\p{N}]))*$")]
        public static partial Regex AlphaNumericDashesNoDoubleDashesAndCannotStartOrEndWithDashesMultiLanguage();

        /// <summary>
        /// Dots and dashes may repeat in the middle here, so "a..b" matches; only the first and
        /// last characters are constrained.
        /// </summary>
        [GeneratedRegex("^[A-Za-z0-9](?:[A-Za-z0-9.-]*[A-Za-z0-9])?$")]
        public static partial Regex AlphaNumericWithDotsAndDashesStartEndAlphaNumeric();

        /// <summary>
        /// The {0,62} middle plus the two end characters allows 2 to 64 characters in total.
        /// </summary>
        [GeneratedRegex("^[A-Za-z0-9](?:[A-Za-z0-9]|[._-](?=[A-Za-z0-9])){0,62}[A-Za-z0-9]$")]
        public static partial Regex AzureOpenAIDeploymentName();

        /// <summary>
        /// The {1,61} middle plus both ends allows 3 to 63 lowercase characters, starting with a
        /// letter.
        /// </summary>
        [GeneratedRegex("^[a-z](?:[a-z0-9]|-(?=[a-z0-9])){1,61}[a-z0-9]$")]
        public static partial Regex AzureOpenAIResourceName();

        /// <summary>
        /// The lookahead and the separator rule together reject doubled separators such as "a  b"
        /// or "a--b", while "O'Brien" and "Jean-Luc" match. The start and end terms are separate,
        /// so at least two characters are needed.
        /// </summary>
        [GeneratedRegex(
            @"^(?=[\p{L}\p{M}\p{N}])                    # Must start with a letter/mark/number
       (?!.*(?:[ -]{2,}|['-]{2,}))                             # Disallow two consecutive spaces, dashes or apostrophes
       [\p{L}\p{M}\p{N}]                                       # First character
       (?:
           [\p{L}\p{M}\p{N}]                                   # Letter/mark/number
         | [ '-](?=[\p{L}\p{M}\p{N}])                          # A space, dash, or apostrophe only if followed by allowed char
       )*
       [\p{L}\p{M}\p{N}]$                                      # Must end with a letter/mark/number
    ",
            RegexOptions.IgnorePatternWhitespace)]
        public static partial Regex PersonName();

        [GeneratedRegex("^(?:https?)://(?:localhost|\\[[0-9A-Fa-f:]+\\]|(?:\\d{1,3}(?:\\.\\d{1,3}){3})|(?:[A-Za-z0-9-]+\\.)+[A-Za-z]{2,})(?::\\d{1,5})?(?:/[^\\s?#]*)?(?:\\?[^\\s#]*)?(?:#\\S*)?$")]
        public static partial Regex HttpUrl();

        /// <summary>
        /// Only tab and the printable ASCII range 0x20 to 0x7E are allowed, so CR and LF fail. The
        /// * quantifier lets an empty value match.
        /// </summary>
        [GeneratedRegex("^[\\t\\x20-\\x7E]*$")]
        public static partial Regex HttpHeaderValue();

        private static string GetStringFromSharedResources(string key, IResourceResolver resolver)
        {
            return resolver.GetString(typeof(SharedResources), key);
        }

        /// <summary>
        /// Keys are built by calling each generator method once during type initialization. The
        /// ASCII and multi-language dash patterns share the same policy message.
        /// </summary>
        private static readonly Dictionary<Regex, Func<IResourceResolver, string>> regexDescriptionResolvers = new(new RegexEqualityComparer())
        {
            {AlphaNumericDashesNoDoubleDashesAndCannotStartOrEndWithDashes(), resolver => GetStringFromSharedResources(nameof(SharedResources.Policy_MustBeAlphaNumericAndMayContainSingleDashes), resolver)},
            {AlphaNumericDotsDashesUnderscores_NoConsecutive_NoEdgeSeparators(), resolver => GetStringFromSharedResources(nameof(SharedResources.Policy_MustBeAlphaNumericDotsDashesUnderscores_NoConsecutive_NoEdgeSeparators), resolver)},
            {AlphaNumericDotsDashesUnderscoresSlashes_NoConsecutive_NoEdgeSeparators(), resolver => GetStringFromSharedResources(nameof(SharedResources.Policy_MustBeAlphaNumericDotsDashesUnderscoresSlashes_NoConsecutive_NoEdgeSeparators), resolver)},
            {AlphaNumericDashesNoDoubleDashesAndCannotStartOrEndWithDashesMultiLanguage(), resolver => GetStringFromSharedResources(nameof(SharedResources.Policy_MustBeAlphaNumericAndMayContainSingleDashes), resolver)},
            {AlphaNumericNoSpaces(), resolver => GetStringFromSharedResources(nameof(SharedResources.Policy_MustBeAlphaNumeric), resolver)},
            {AlphaNumericWithDotsAndDashesStartEndAlphaNumeric(), resolver => GetStringFromSharedResources(nameof(SharedResources.Policy_MustBeAlphaNumericWithDotsAndDashesStartEndAlphaNumeric), resolver)},
            {AlphaNumericWithSpaces(), resolver => GetStringFromSharedResources(nameof(SharedResources.Policy_MustBeAlphaNumericMayContainSpaces), resolver)},
            {AlphaNumericWithSpacesOrUnderscores(), resolver => GetStringFromSharedResources(nameof(SharedResources.Policy_MustBeAlphaNumericMayContainSpacesAndUnderscores), resolver)},
            {AlphaNumericWithUnderscores(), resolver => GetStringFromSharedResources(nameof(SharedResources.Policy_MustBeAlphaNumericMayContainUnderscores), resolver)},
            {AlphaNumericWithUnderscoresNoEdgeOrDoubleUnderscores(), resolver => GetStringFromSharedResources(nameof(SharedResources.Policy_MustBeAlphaNumericWithUnderscoresNoEdgeOrDoubleUnderscores), resolver)},
            {AlphaNumericWithUnderscoresNoEdgeOrDoubleUnderscoresOrLeadingNumber(), resolver => GetStringFromSharedResources(nameof(SharedResources.Policy_MustBeAlphaNumericWithUnderscoresNoEdgeOrDoubleUnderscoresOrLeadingNumber), resolver)},
            {AzureOpenAIDeploymentName(), resolver => GetStringFromSharedResources(nameof(SharedResources.Policy_MustBeAzureDeploymentName), resolver)},
            {AzureOpenAIResourceName(), resolver => GetStringFromSharedResources(nameof(SharedResources.Policy_MustBeAzureResourceName), resolver)},
            {HttpHeaderValue(), resolver => GetStringFromSharedResources(nameof(SharedResources.Policy_MustBeAnHttpHeaderValue), resolver)},
            {HttpUrl(), resolver => GetStringFromSharedResources(nameof(SharedResources.Policy_MustBeAnHttpUrl), resolver)},
            {PersonName(), resolver => GetStringFromSharedResources(nameof(SharedResources.Policy_MustBeAlphaNumericMayContainSpacesAndApostrophes), resolver)},
        };

        public static string GetLocalizedDescription(this Regex regex, IResourceResolver resolver)
        {
            // A regex with no entry throws instead of falling back to a default message.
            if (!regexDescriptionResolvers.TryGetValue(regex, out var descriptionResolver))
                throw new ArgumentOutOfRangeException(nameof(regex));

            // The text is fetched through the resolver on each call; it is not cached here.
            return descriptionResolver(resolver);
        }
    }
}
