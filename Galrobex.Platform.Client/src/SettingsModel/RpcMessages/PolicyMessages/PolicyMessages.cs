/*
 * Converts each local policy to its wire message and back through extension methods, with one
 * static class per kind. Only the range, text and object policies carry state across. The email,
 * password, username and anything-goes messages are empty, so converting one of them yields a
 * fresh policy built from the resolver. When a message is read, the resolver is handed to the
 * policy constructors.
 */
using ProtoBuf;
using System.Text.RegularExpressions;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.PolicyModel;
using Galrobex.Platform.PolicyModel.DynamicPolicies;
using Galrobex.Platform.Policies;
using Calcium;
using Calcium.Services;

namespace Galrobex.Platform.SettingsModel.RpcMessages.PolicyMessages;

internal static class AnythingGoesPolicyMessageExtensions
{
    /// <summary>
    /// The message has no fields, so every message maps to a new default policy.
    /// </summary>
    internal static AnythingGoesPolicy ToAnythingGoesPolicy(this AnythingGoesPolicyMessage message, IResourceResolver resolver)
    {
        return new AnythingGoesPolicy();
    }
    internal static AnythingGoesPolicyMessage ToMessage(this AnythingGoesPolicy policy, IResourceResolver resolver)
    {
        return new AnythingGoesPolicyMessage();
    }
}

internal static class EmailPolicyMessageExtensions
{
    internal static EmailAddressPolicy ToEmailAddressPolicy(this EmailPolicyMessage message, IResourceResolver resolver)
    {
        return new EmailAddressPolicy(resolver);
    }
    /// <summary>
    /// None of the email policy's state travels; the result is always an empty message.
    /// </summary>
    internal static EmailPolicyMessage ToMessage(this EmailAddressPolicy policy, IResourceResolver resolver)
    {
        return new EmailPolicyMessage();
    }
}

internal static class ObjectPolicyMessageExtensions
{
    /// <summary>
    /// Copies only Requirement; ToObjectPolicy below copies it back, so that value survives a round
    /// trip.
    /// </summary>
    internal static ObjectPolicyMessage ToMessage(this ObjectPolicy policy)
    {
        return new ObjectPolicyMessage() { Requirement = policy.Requirement };
    }

    internal static ObjectPolicy ToObjectPolicy(this ObjectPolicyMessage message, IResourceResolver resolver)
    {
        return new ObjectPolicy(resolver) { Requirement = message.Requirement };
    }
}

internal static class PasswordPolicyMessageExtensions
{
    internal static PasswordPolicyMessage ToMessage(this PasswordPolicy policy)
    {
        return new PasswordPolicyMessage();
    }
    internal static PasswordPolicy ToPasswordPolicy(this PasswordPolicyMessage message, IResourceResolver resolver)
    {
        return new PasswordPolicy(resolver);
    }
}

internal static class RangePolicyMessageExtensions
{
    /// <summary>
    /// Copies both bounds and the null flag unchanged, null bounds included. The int, long and
    /// float overloads below follow the same pattern and are chosen by the message or policy type.
    /// </summary>
    internal static RangeIntPolicy ToRangePolicy(this RangeIntPolicyMessage message, IResourceResolver resolver)
    {
        return new RangeIntPolicy(resolver)
        {
            StartInclusive = message.StartInclusive,
            EndInclusive = message.EndInclusive,
            NullAllowed = message.NullAllowed
        };
    }
    internal static RangeIntPolicyMessage ToMessage(this RangeIntPolicy policy, IResourceResolver resolver)
    {
        return new RangeIntPolicyMessage()
        {
            StartInclusive = policy.StartInclusive,
            EndInclusive = policy.EndInclusive,
            NullAllowed = policy.NullAllowed
        };
    }

    internal static RangeLongPolicy ToRangePolicy(this RangeLongPolicyMessage message, IResourceResolver resolver)
    {
        return new RangeLongPolicy(resolver)
        {
            StartInclusive = message.StartInclusive,
            EndInclusive = message.EndInclusive,
            NullAllowed = message.NullAllowed
        };
    }
    internal static RangeLongPolicyMessage ToMessage(this RangeLongPolicy policy, IResourceResolver resolver)
    {
        return new RangeLongPolicyMessage()
        {
            StartInclusive = policy.StartInclusive,
            EndInclusive = policy.EndInclusive,
            NullAllowed = policy.NullAllowed
        };
    }

    internal static RangeFloatPolicy ToRangePolicy(this RangeFloatPolicyMessage message, IResourceResolver resolver)
    {
        return new RangeFloatPolicy(resolver)
        {
            StartInclusive = message.StartInclusive,
            EndInclusive = message.EndInclusive,
            NullAllowed = message.NullAllowed
        };
    }
    internal static RangeFloatPolicyMessage ToMessage(this RangeFloatPolicy policy, IResourceResolver resolver)
    {
        return new RangeFloatPolicyMessage()
        {
            StartInclusive = policy.StartInclusive,
            EndInclusive = policy.EndInclusive,
            NullAllowed = policy.NullAllowed
        };
    }
}

internal static class TextPolicyMessageExtensions
{
    /// <summary>
    /// Only the regex pattern text travels, taken from Regex.ToString, so any RegexOptions set on
    /// the local policy are not carried. The failure message delegate is invoked here, so the
    /// message holds that text as it reads at conversion time. Without a regex pair, both fields
    /// stay null.
    /// </summary>
    internal static TextPolicyMessage ToMessage(this TextPolicy policy)
    {
        var regexErrorPair = policy.RegexErrorPair;
        return new TextPolicyMessage()
        {
            LengthMin = policy.LengthMin,
            LengthMax = policy.LengthMax,
            NullAllowed = policy.NullAllowed,
            RegexPattern = regexErrorPair?.Regex?.ToString(),
            ParsableFailureMessage = regexErrorPair?.RegexFailureMessageFunc?.Invoke()
        };
    }

    /// <summary>
    /// Length limits and the null flag copy straight across; the regex pair is rebuilt only when a
    /// pattern arrived.
    /// </summary>
    internal static TextPolicy ToTextPolicy(this TextPolicyMessage message, IResourceResolver resolver)
    {
        TextPolicy policy = new(resolver)
        {
            LengthMin = message.LengthMin,
            LengthMax = message.LengthMax,
            NullAllowed = message.NullAllowed
        };

        var pattern = message.RegexPattern;
        var failureMessage = message.ParsableFailureMessage;

        // A null, empty or whitespace-only pattern leaves RegexErrorPair unset, so no pattern
        // check is added.
        if (!string.IsNullOrWhiteSpace(pattern))
        {
            // new Regex throws ArgumentException for a malformed pattern, so a bad pattern fails
            // the whole conversion. The failure text is produced lazily: each call resolves
            // IStringParserService and parses the sent message, or the pattern itself when no
            // message was sent. So a pattern of ^[a-z]+$ sent without a message yields the parsed
            // pattern as the error text.
            policy.RegexErrorPair = new RegexErrorPair(new Regex(pattern), () => Dependency.Resolve<IStringParserService>().Parse(failureMessage ?? pattern));
        }

        return policy;
    }
}

internal static class UsernamePolicyMessageExtensions
{
    /// <summary>
    /// No username policy state is sent; both directions produce an empty message or a fresh
    /// default policy.
    /// </summary>
    internal static UsernamePolicyMessage ToMessage(this UsernamePolicy policy)
    {
        return new UsernamePolicyMessage();
    }
    internal static UsernamePolicy ToUsernamePolicy(this UsernamePolicyMessage message, IResourceResolver resolver)
    {
        return new UsernamePolicy(resolver);
    }
}
