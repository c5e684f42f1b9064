/*
 * Builds a text validation policy whose handling of null and empty input follows the minimum
 * length. When no pattern is given, it falls back to a predefined alphanumeric pattern with a
 * localized error text.
 */
using Galrobex.Platform.Localizability;
using Galrobex.Platform.PolicyModel.DynamicPolicies;
using Galrobex.Platform.Text;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Galrobex.Platform.Inferencing.CompletionModel.EndpointProvision.Generated;
public class Foo
{
    public TextPolicy CreateTextPolicy(int lengthMin, int lengthMax = 128, RegexErrorPair? regexErrorPair = null)
    {
        var resourceResolver = Calcium.Dependency.Resolve<IResourceResolver>();

        if (regexErrorPair is null)
        {
            var regex = RegexPredefined.AlphaNumericWithDotsAndDashesStartEndAlphaNumeric();

            // The description lookup sits inside the delegate, so it runs when the delegate is
            // invoked rather than here, using the resolver fetched above.
            regexErrorPair = new RegexErrorPair(regex, () =>
                RegexPredefined.GetLocalizedDescription(regex, resourceResolver));
        }

        // A minimum of zero or less makes the field optional. With lengthMin 0, both null and
        // empty are accepted; with lengthMin 3, both are rejected. Whitespace-only input counts as
        // empty.
        bool nullAllowed = lengthMin < 1;

        return new TextPolicy(resourceResolver)
        {
            LengthMin = lengthMin,
            LengthMax = lengthMax,
            NullAllowed = nullAllowed,
            EmptyAllowed = nullAllowed,
            TreatWhitespaceAsEmpty = true,
            RegexErrorPair = regexErrorPair,
        };
    }
}



internal class MyClass3
{
    public void Foo()
    {
        var providers = new ReadOnlyCollection<ProviderDescriptor>(new List<ProviderDescriptor>());

        foreach (var item in providers)
        {
            var id = item.EndpointProviderId;

            foreach (var item2 in item.ApiDescriptors)
            {
                var asd = item2.Value;
            }
        }
    }
}

internal class AllDelete
{
}
