/*
 * Validates a secret's token name. Null or whitespace input is rejected at once with a single
 * error. Otherwise the trimmed length must be 1 to 32 characters and the text must match a
 * predefined pattern. The length and pattern checks run independently, so one call can report both
 * failures, each under its own fixed Guid and with localized text from the resolver. A valid token
 * gets a shared empty set, and untyped values are coerced to the string overload.
 */
using System.Diagnostics.CodeAnalysis;
using System.Collections.Immutable;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.Text;
using Calcium;
using Calcium.UIModel.Validation;
using Galrobex.Platform.PolicyModel;

namespace Galrobex.Platform.Secrecy.Policies;

/// <summary>
/// Represents a policy for validating a secret token.
/// </summary>
internal class SecretTokenPolicy (IResourceResolver resolver) : IPolicy<string> {
	/// <summary>
	/// AssertArg.IsNotNull checks the primary-constructor argument when the instance is built, and
	/// every error description is looked up through it.
	/// </summary>
	private readonly IResourceResolver resolver = AssertArg.IsNotNull(resolver);

	/// <summary>
	/// Each Guid marks one kind of failure, so callers can tell errors apart without comparing the
	/// localized text.
	/// </summary>
	private static class ErrorIds {
		internal static readonly Guid NullOrWhiteSpace = new Guid ("267ba126-9fca-44e0-9905-c29ed4891165");
		internal static readonly Guid TooShort = new Guid ("730f5b16-1ef5-444c-bee7-c7eb1fb80c74");
		internal static readonly Guid TooLong = new Guid ("e7226af6-2dc6-4f9d-a34a-55909e7cbbdb");
		internal static readonly Guid FormatInvalid = new Guid ("1ec3a91a-e2d7-43d1-97c4-8b912b1b34ce");
	}

	private const int lengthMin = 1;
	private const int lengthMax = 32;

	public bool IsValid (string secretToken, [NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors) {
		// Whitespace-only input exits here with one error, and none of the other checks run. Its
		// message reuses the "greater than" text with lengthMin, the same as the too-short case.
		if (String.IsNullOrWhiteSpace (secretToken)) {
			string description = String.Format (
				this.resolver.GetString(typeof(SharedResources), nameof(SharedResources.Policy_MustBeGreaterThanArg1Characters_Format1)),
				lengthMin
			);
			errors = PolicyTool.CreateImmutableHashSet (ErrorIds.NullOrWhiteSpace, description);
			return false;
		}

		// Length is measured on the trimmed text, so "  ab_c  " counts as 5 characters.
		string trimmedToken = secretToken.Trim();

		bool isValid = true;
		HashSet<IDataValidationError>? tempSet = null;

		if (trimmedToken.Length < lengthMin) {
			string description = String.Format (
				this.resolver.GetString(typeof(SharedResources), nameof(SharedResources.Policy_MustBeGreaterThanArg1Characters_Format1)),
				lengthMin
			);
			// A mutable set is started here so that the pattern check below can add to it.
			tempSet = PolicyTool.CreateHashSet (ErrorIds.TooShort, description);
			isValid = false;
		} else if (trimmedToken.Length > lengthMax) {
			string description = String.Format (
				this.resolver.GetString(typeof(SharedResources), nameof(SharedResources.Policy_MustBeLessThanOrEqualToArg1Characters_Format1)),
				lengthMax
			);
			tempSet = PolicyTool.CreateHashSet (ErrorIds.TooLong, description);
			isValid = false;
		}

		var forwardAppRegex = RegexPredefined.AlphaNumericWithUnderscoresNoEdgeOrDoubleUnderscoresOrLeadingNumber();
		// The pattern is matched against the untrimmed secretToken, not trimmedToken, so any
		// leading or trailing spaces are judged by the pattern.
		if (!forwardAppRegex.IsMatch (secretToken)) {
			string description = forwardAppRegex.GetLocalizedDescription (this.resolver);
			// The set is created only if no length error made one. A 40-character token with a bad
			// character therefore returns both TooLong and FormatInvalid.
			tempSet ??= [];
			tempSet.Add (new DataValidationError (ErrorIds.FormatInvalid, description));
			isValid = false;
		}

		if (!isValid) {
			IReadOnlySet<IDataValidationError>? foundErrors = tempSet;
			// tempSet is always non-null when isValid is false. The fallback still keeps errors
			// non-null, as NotNullWhen(false) promises.
			errors = foundErrors ?? noErrors;
			return false;
		}

		errors = noErrors;
		return true;
	}

	bool IPolicy.IsValidObject (object? value, [NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors) => this.IsValidObjectViaCoercion (value, out errors);

	/// <summary>
	/// Every valid result shares this one empty immutable set, so no allocation happens per call.
	/// </summary>
	private static readonly ImmutableHashSet<IDataValidationError> noErrors = Array.Empty<IDataValidationError>().ToImmutableHashSet();
}
