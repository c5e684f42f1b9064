/*
 * Validates a secret value. Null or whitespace input is rejected first. Then the trimmed length
 * must fall between 1 and 2048 characters. At most one error is ever returned, there is no pattern
 * check, and a valid value gets a shared empty set.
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
/// Represents a policy for validating a secret.
/// </summary>
internal class TextSecretPolicy (IResourceResolver resolver) : IPolicy<string> {
	private readonly IResourceResolver resolver = AssertArg.IsNotNull(resolver);

	private static class ErrorIds {
		internal static readonly Guid NullOrWhiteSpace = new Guid ("27176c70-de77-4ccb-8ef7-dfa5bfa99652");
		internal static readonly Guid TooShort = new Guid ("517f4398-a423-4a60-a9b7-0f84dba37b04");
		internal static readonly Guid TooLong = new Guid ("4a67018d-d10e-4fb1-8690-f2944344ef86");
	}

	private const int lengthMin = 1;
	private const int lengthMax = 2048;

	public bool IsValid (string secretToken, [NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors) {
		if (String.IsNullOrWhiteSpace (secretToken)) {
			string description = String.Format (
				this.resolver.GetString(typeof(SharedResources), nameof(SharedResources.Policy_MustBeGreaterThanArg1Characters_Format1)),
				lengthMin
			);
			errors = PolicyTool.CreateImmutableHashSet (ErrorIds.NullOrWhiteSpace, description);
			return false;
		}

		// Surrounding whitespace does not count toward the limits. A value of 2048 characters
		// padded with two spaces on each side still passes.
		string trimmedToken = secretToken.Trim();

		bool isValid = true;

		if (trimmedToken.Length < lengthMin) {
			string description = String.Format (
				this.resolver.GetString(typeof(SharedResources), nameof(SharedResources.Policy_MustBeGreaterThanArg1Characters_Format1)),
				lengthMin
			);
			// Each failing branch sets errors directly, so the length errors can never combine.
			errors = PolicyTool.CreateImmutableHashSet (ErrorIds.TooShort, description);
			isValid = false;
		} else if (trimmedToken.Length > lengthMax) {
			string description = String.Format (
				this.resolver.GetString(typeof(SharedResources), nameof(SharedResources.Policy_MustBeLessThanOrEqualToArg1Characters_Format1)),
				lengthMax
			);
			errors = PolicyTool.CreateImmutableHashSet (ErrorIds.TooLong, description);
			isValid = false;
		} else {
			// Every path sets errors before returning, which satisfies the out parameter and
			// NotNullWhen(false).
			errors = noErrors;
		}

		return isValid;

	}

	/// <summary>
	/// Untyped values are coerced and passed to the string IsValid above.
	/// </summary>
	bool IPolicy.IsValidObject (object? value, [NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors) => this.IsValidObjectViaCoercion (value, out errors);

	private static readonly ImmutableHashSet<IDataValidationError> noErrors = Array.Empty<IDataValidationError>().ToImmutableHashSet();
}
