/*
 * Carries a failed setting's display name and its PublicId alongside the message, so a caller
 * catching it can point at the offending option. Either may be null; for a missing OneOf group,
 * only the name is given.
 */
namespace Galrobex.Platform.Inferencing.CompletionModel;

/// <summary>Exception thrown when required model settings are missing or invalid.</summary>
public class ModelSettingException : PlatformException
{
    /// <summary>The short name of the missing or invalid setting, suitable for UX display.</summary>
    public string? OptionName { get; }

    /// <summary>The stable identity of the missing or invalid setting (<see cref="ProviderOption.PublicId"/>).
    /// Lets UX map the error back to a specific row in the options schema by GUID instead of by name,
    /// which matters when option names collide across scopes (top-level vs. nested <see cref="OneOfOption"/> alternatives).
    /// Null when the missing input isn't tied to a specific option.</summary>
    public Guid? OptionPublicId { get; }

    /// <summary>Constructs a new instance of the <see cref="ModelSettingException"/> class.</summary>
    public ModelSettingException(string message, string? optionName, Guid? optionPublicId) : base(message)
    {
        // Both values are stored as given, without checks.
        OptionName = optionName;
        OptionPublicId = optionPublicId;
    }
}
