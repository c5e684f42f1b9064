/*
 * Defines the protobuf contracts for each validation policy kind and how each becomes a usable
 * policy or validator. Every message implements the untyped IPolicyMessage, so it can sit in the
 * PolicyMessage union. Each also implements IPolicyMessage<T> for the value type it checks:
 * string, object, int?, long? or float?. ToPolicy forwards to the matching extension method in the
 * conversion classes. ToValidator wraps that ToPolicy method in a SettingValidator of the same T.
 */
using ProtoBuf;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.PolicyModel;
using Galrobex.Platform.PolicyModel.DynamicPolicies;

namespace Galrobex.Platform.SettingsModel.RpcMessages.PolicyMessages;

/// <summary>
/// Represents a dynamic string policy message.
/// </summary>
[ProtoContract]
public class AnythingGoesPolicyMessage
    : IPolicyMessage,
      IPolicyMessage<string>
{
    /// <inheritdoc/>
    public IPolicy<string> ToPolicy(IResourceResolver resolver)
    {
        // Builds the anything-goes policy from the resolver alone, since the message has no
        // content.
        return this.ToAnythingGoesPolicy(resolver);
    }

    /// <inheritdoc/>
    public ISettingValidator ToValidator()
    {
        // Passes the ToPolicy method itself rather than a built policy, so no policy exists until
        // SettingValidator invokes the delegate with a resolver. The string type argument matches
        // the delegate's IPolicy<string> result.
        return new SettingValidator<string>(this.ToPolicy);
    }
}

/// <summary>
/// Represents an e-mail policy message.
/// </summary>
[ProtoContract]
public class EmailPolicyMessage
    : IPolicyMessage,
      IPolicyMessage<string>
{
    /// <inheritdoc/>
    public IPolicy<string> ToPolicy(IResourceResolver resolver)
    {
        // Builds a fresh email address policy; nothing in the message configures it.
        return this.ToEmailAddressPolicy(resolver);
    }

    /// <inheritdoc/>
    public ISettingValidator ToValidator()
    {
        return new SettingValidator<string>(this.ToPolicy);
    }
}

/// <summary>
/// Represents an object policy message.
/// </summary>
[ProtoContract]
public class ObjectPolicyMessage
    : IPolicyMessage,
      IPolicyMessage<object>
{
    /// <inheritdoc cref="ObjectPolicy.Requirement"/>
    [ProtoMember(1, IsRequired = true)]
    public ProvisionRequirement Requirement { get; set; }

    /// <inheritdoc/>
    public IPolicy<object> ToPolicy(IResourceResolver resolver)
    {
        // Requirement is marked required on the wire, so it is always serialized even at its
        // default value, and ToObjectPolicy copies it into the policy.
        return this.ToObjectPolicy(resolver);
    }

    /// <inheritdoc/>
    public ISettingValidator ToValidator()
    {
        // Uses object as the value type, matching IPolicyMessage<object>, so any setting value can
        // be checked.
        return new SettingValidator<object>(this.ToPolicy);
    }
}

/// <summary>
/// Represents a password policy message.
/// </summary>
[ProtoContract]
public class PasswordPolicyMessage
    : IPolicyMessage,
      IPolicyMessage<string>
{
    /// <inheritdoc/>
    public IPolicy<string> ToPolicy(IResourceResolver resolver)
    {
        // Builds a default password policy; the message carries no settings.
        return this.ToPasswordPolicy(resolver);
    }

    /// <inheritdoc/>
    public ISettingValidator ToValidator()
    {
        return new SettingValidator<string>(this.ToPolicy);
    }
}

/// <summary>
/// Represents an range int policy message.
/// </summary>
[ProtoContract]
public class RangeIntPolicyMessage
    : IPolicyMessage,
      IPolicyMessage<int?>
{
    /// <inheritdoc cref="RangeIntPolicy.StartInclusive"/>
    [ProtoMember(1, IsRequired = false)]
    public required int? StartInclusive { get; set; }

    /// <inheritdoc cref="RangeIntPolicy.EndInclusive"/>
    [ProtoMember(2, IsRequired = false)]
    public required int? EndInclusive { get; set; }

    /// <inheritdoc cref="RangeIntPolicy.NullAllowed"/>
    [ProtoMember(3, IsRequired = false)]
    public required bool NullAllowed { get; set; }

    /// <inheritdoc/>
    public IPolicy<int?> ToPolicy(IResourceResolver resolver)
    {
        // Overload resolution picks the RangeIntPolicy conversion from this message type. The
        // bound and flag properties are C# required, so code creating the message must set all
        // three. Each is still optional on the wire, and an absent bound reads back as null.
        return this.ToRangePolicy(resolver);
    }

    /// <inheritdoc/>
    public ISettingValidator ToValidator()
    {
        return new SettingValidator<int?>(this.ToPolicy);
    }
}

/// <summary>
/// Represents an range long policy message.
/// </summary>
[ProtoContract]
public class RangeLongPolicyMessage
    : IPolicyMessage,
      IPolicyMessage<long?>
{
    /// <inheritdoc cref="RangeLongPolicy.StartInclusive"/>
    [ProtoMember(1, IsRequired = false)]
    public required long? StartInclusive { get; set; }

    /// <inheritdoc cref="RangeLongPolicy.EndInclusive"/>
    [ProtoMember(2, IsRequired = false)]
    public required long? EndInclusive { get; set; }

    /// <inheritdoc cref="RangeLongPolicy.NullAllowed"/>
    [ProtoMember(3, IsRequired = false)]
    public required bool NullAllowed { get; set; }

    /// <inheritdoc/>
    public IPolicy<long?> ToPolicy(IResourceResolver resolver)
    {
        // Works like the int case but selects the long overload; bounds stay long? end to end.
        return this.ToRangePolicy(resolver);
    }

    /// <inheritdoc/>
    public ISettingValidator ToValidator()
    {
        return new SettingValidator<long?>(this.ToPolicy);
    }
}

/// <summary>
/// Represents an range float policy message.
/// </summary>
[ProtoContract]
public class RangeFloatPolicyMessage
    : IPolicyMessage,
      IPolicyMessage<float?>
{
    /// <inheritdoc cref="RangeFloatPolicy.StartInclusive"/>
    [ProtoMember(1, IsRequired = false)]
    public required float? StartInclusive { get; set; }

    /// <inheritdoc cref="RangeFloatPolicy.EndInclusive"/>
    [ProtoMember(2, IsRequired = false)]
    public required float? EndInclusive { get; set; }

    /// <inheritdoc cref="RangeFloatPolicy.NullAllowed"/>
    [ProtoMember(3, IsRequired = false)]
    public required bool NullAllowed { get; set; }

    /// <inheritdoc/>
    public IPolicy<float?> ToPolicy(IResourceResolver resolver)
    {
        // Bounds are single-precision float? here, unlike the double FloatValue in
        // ParameterMessage, so values sent through this message carry float precision.
        return this.ToRangePolicy(resolver);
    }

    /// <inheritdoc/>
    public ISettingValidator ToValidator()
    {
        return new SettingValidator<float?>(this.ToPolicy);
    }
}

/// <summary>
/// Represents a dynamic text policy message.
/// </summary>
[ProtoContract]
public class TextPolicyMessage
    : IPolicyMessage,
      IPolicyMessage<string>
{
    /// <inheritdoc cref="TextPolicy.LengthMin"/>
    [ProtoMember(1, IsRequired = false)]
    public int? LengthMin { get; set; }

    /// <inheritdoc cref="TextPolicy.LengthMax"/>
    [ProtoMember(2, IsRequired = false)]
    public int? LengthMax { get; set; }

    /// <inheritdoc cref="TextPolicy.NullAllowed"/>
    [ProtoMember(3, IsRequired = false)]
    public bool NullAllowed { get; set; }

    /// <inheritdoc cref="TextPolicy.RegexErrorPair"/>
    [ProtoMember(4, IsRequired = false)]
    public string? RegexPattern { get; set; }

    /// <inheritdoc cref="TextPolicy.RegexErrorPair"/>
    [ProtoMember(5, IsRequired = false)]
    public string? ParsableFailureMessage { get; set; }

    /// <inheritdoc/>
    public IPolicy<string> ToPolicy(IResourceResolver resolver)
    {
        // Unlike the range messages, none of these properties is required. An empty
        // TextPolicyMessage is therefore valid and converts to a policy with null length limits,
        // nulls not allowed and no regex.
        return this.ToTextPolicy(resolver);
    }

    /// <inheritdoc/>
    public ISettingValidator ToValidator()
    {
        return new SettingValidator<string>(this.ToPolicy);
    }
}

/// <summary>
/// Represents a username policy message.
/// </summary>
[ProtoContract]
public class UsernamePolicyMessage
    : IPolicyMessage,
      IPolicyMessage<string>
{
    /// <inheritdoc/>
    public IPolicy<string> ToPolicy(IResourceResolver resolver)
    {
        // Builds a default username policy; as with email and password, the message has no fields.
        return this.ToUsernamePolicy(resolver);
    }

    /// <inheritdoc/>
    public ISettingValidator ToValidator()
    {
        return new SettingValidator<string>(this.ToPolicy);
    }
}
