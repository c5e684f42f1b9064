/*
 * Creates TextPolicy validators for provider option values. Every variant sets length bounds and
 * derives whether null and empty text are accepted from the minimum length. All variants except
 * the any-characters one attach a predefined regex, paired with a lambda that looks up the regex's
 * localized description through the resolver. The regex variants share CreateTextPolicyWithRegex,
 * and the lambdas built by T4PolicyFactory call these methods by name.
 */
using Galrobex.Platform.Localizability;
using Galrobex.Platform.PolicyModel.DynamicPolicies;
using Galrobex.Platform.PolicyModel;
using Galrobex.Platform.Text;

namespace Galrobex.Platform.Inferencing.CompletionModel;


internal class ProviderPolicyFactory
{
	public static TextPolicy CreateTextPolicyAnyCharacters(IResourceResolver resourceResolver, int lengthMin, int lengthMax = 128)
	{
		// A minimum below 1 makes the option optional: lengthMin 0 allows null and empty text,
		// while lengthMin 1 rejects both.
		bool nullAllowed = lengthMin < 1;

		var policy
		= new TextPolicy(resourceResolver)
		{
			LengthMin = lengthMin,
			LengthMax = lengthMax,
			NullAllowed = nullAllowed,
			EmptyAllowed = nullAllowed,
			TreatWhitespaceAsEmpty = true
		};

		return policy;
	}

	internal static TextPolicy CreateTextPolicyUrl(IResourceResolver resourceResolver, int lengthMin, int lengthMax = 128)
	{
		var regex = RegexPredefined.HttpUrl();

		// The description is fetched only when the lambda is invoked, not while the policy is
		// built, and it uses the resolver captured here.
		var regexErrorPair = new RegexErrorPair(regex, () => RegexPredefined.GetLocalizedDescription(regex, resourceResolver));
		
		return CreateTextPolicyWithRegex(resourceResolver, regexErrorPair, lengthMin, lengthMax);
	}

	internal static TextPolicy CreateTextPolicyHeader(IResourceResolver resourceResolver, int lengthMin, int lengthMax = 256)
	{
		// The default maximum is 256 here, higher than the 128 used by the other variants.
		var regex = RegexPredefined.HttpHeaderValue();

		var regexErrorPair = new RegexErrorPair(regex, () => RegexPredefined.GetLocalizedDescription(regex, resourceResolver));

		return CreateTextPolicyWithRegex(resourceResolver, regexErrorPair, lengthMin, lengthMax);
	}

	internal static TextPolicy CreateTextPolicyAlphaDashes(IResourceResolver resourceResolver, int lengthMin, int lengthMax = 128)
	{
		var regex = RegexPredefined.AlphaNumericDashesNoDoubleDashesAndCannotStartOrEndWithDashes();

		var regexErrorPair = new RegexErrorPair(regex, () => RegexPredefined.GetLocalizedDescription(regex, resourceResolver));

		return CreateTextPolicyWithRegex(resourceResolver, regexErrorPair, lengthMin, lengthMax);
	}

	internal static TextPolicy CreateTextPolicyAlphaNumericDotsDashesUnderscores(IResourceResolver resourceResolver, int lengthMin, int lengthMax = 128)
	{
		var regex = RegexPredefined.AlphaNumericDotsDashesUnderscores_NoConsecutive_NoEdgeSeparators();

		var regexErrorPair = new RegexErrorPair(regex, () => RegexPredefined.GetLocalizedDescription(regex, resourceResolver));

		return CreateTextPolicyWithRegex(resourceResolver, regexErrorPair, lengthMin, lengthMax);
	}

	internal static TextPolicy CreateTextPolicyAzureOpenAIDeploymentName(IResourceResolver resourceResolver)
	{
		var regex = RegexPredefined.AzureOpenAIDeploymentName();

		var regexErrorPair = new RegexErrorPair(regex, () => RegexPredefined.GetLocalizedDescription(regex, resourceResolver));

		// Deployment names are fixed at 1 to 64 characters, so this policy never allows null or
		// empty text.
		return CreateTextPolicyWithRegex(resourceResolver, regexErrorPair, 1, 64);
	}

	internal static TextPolicy CreateTextPolicyAzureOpenAIResourceName(IResourceResolver resourceResolver)
	{
		var regex = RegexPredefined.AzureOpenAIResourceName();

		var regexErrorPair = new RegexErrorPair(regex, () => RegexPredefined.GetLocalizedDescription(regex, resourceResolver));

		// Resource names are fixed at 3 to 63 characters, and a minimum of 3 rejects null and
		// empty text.
		return CreateTextPolicyWithRegex(resourceResolver, regexErrorPair, 3, 63);
	}

	internal static TextPolicy CreateTextPolicyOpenAICompatibleModelId(IResourceResolver resourceResolver, int lengthMin, int lengthMax = 128)
	{
		var regex = RegexPredefined.AlphaNumericDotsDashesUnderscoresSlashes_NoConsecutive_NoEdgeSeparators();

		var regexErrorPair = new RegexErrorPair(regex, () => RegexPredefined.GetLocalizedDescription(regex, resourceResolver));

		return CreateTextPolicyWithRegex(resourceResolver, regexErrorPair, lengthMin, lengthMax);
	}

	internal static TextPolicy CreateTextPolicyWithRegex(IResourceResolver resourceResolver, RegexErrorPair regexErrorPair, int lengthMin, int lengthMax = 128)
	{
		// This is the same rule as in the any-characters policy: null and empty text are allowed
		// together exactly when lengthMin is 0 or less.
		bool nullAllowed = lengthMin < 1;

		var policy
			= new TextPolicy(resourceResolver)
			{
				LengthMin = lengthMin,
				LengthMax = lengthMax,
				NullAllowed = nullAllowed,
				EmptyAllowed = nullAllowed,
				TreatWhitespaceAsEmpty = true,
				RegexErrorPair = regexErrorPair
			};

		return policy;
	}
}
