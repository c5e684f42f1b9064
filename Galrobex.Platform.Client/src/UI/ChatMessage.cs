/*
 * Defines the message objects shown in a chat transcript: a user or assistant turn, transient
 * status notices, and a system error. Every type raises property change notifications through
 * ObservableBase's Set, so bound views update when text changes or a notice finishes. Each carries
 * a Guid PublicId. The status and error types supply a fixed template name, while a ChatMessage
 * leaves the template to be picked from its ActorType.
 */
using Calcium;
using Calcium.ComponentModel;
using Galrobex.Platform.Inferencing;
using Galrobex.Shell.Localizability.LocalizedResources;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace Galrobex.Platform.UI;


[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
public class ChatMessage
    : ObservableBase, IChatMessage
{
    private string actorName;
    public string ActorName
    {
        get => this.actorName; set => Set(ref this.actorName, value);
    }

    private string? text;
    public string? Text
    {
        get => this.text; set => Set(ref this.text, value);
    }

    private ActorType actorType;
    public ActorType ActorType
    {
        get => this.actorType; set => Set(ref this.actorType, value);
    }

    /// <summary>
    /// Marks the constructor as setting the required PublicId, so callers need no object
    /// initializer; the id passes through AssertArg.IsNotEmpty before it is stored.
    /// </summary>
    [SetsRequiredMembers]
    public ChatMessage(string actorName, ActorType actorType, string text, Guid associatedDBMessagePublicId)
    {
        this.actorName = actorName;
        this.actorType = actorType;
        this.text = text;
        this.associatedDBMessagePublicId = AssertArg.IsNotEmpty(associatedDBMessagePublicId, nameof(associatedDBMessagePublicId));
    }

    private Guid associatedDBMessagePublicId;
    public required Guid PublicId { get => this.associatedDBMessagePublicId; set => Set(ref this.associatedDBMessagePublicId, value); }
}

[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
public class EphemeralMessage
      : ObservableBase, IChatMessage
{
    private string? text;
    public required string? Text
    {
        // While no text has been set, or after null is assigned, reading Text returns the
        // localized ShellResources.Global_Checking string, so a bound view shows a placeholder
        // instead of nothing.
        get => this.text ?? ShellResources.Global_Checking;
        set => Set(ref this.text, value);
    }

    private Guid dbMessagePublicId;
    public required Guid PublicId
    {
        get => this.dbMessagePublicId;
        set => Set(ref this.dbMessagePublicId, value);
    }

    /// <summary>
    /// Finished is independent of Text and nothing in these types changes it, so the code that owns
    /// the notice must set it to mark the operation done.
    /// </summary>
    private bool finished;
    public bool Finished
    {
        get => this.finished;
        set => Set (ref this.finished, value);
    }
}

/// <summary>
/// The template name is the key MessageTemplateSelector looks up, so it must match an entry in that
/// selector's AvailableTemplates.
/// </summary>
public class ApiCallInProgressMessage : EphemeralMessage, ITemplateNameProvider
{
    public string TemplateName => "ApiCallInProgress";
}

public class WaitingForGalrobexResponseMessage : EphemeralMessage, ITemplateNameProvider
{
    public string TemplateName => "WaitingForGalrobexResponse";
}

/// <summary>
/// Not derived from EphemeralMessage, so it has no placeholder text and no Finished flag.
/// </summary>
public class SystemErrorMessage : ObservableBase, IChatMessage, ITemplateNameProvider
{
    public string TemplateName => "SystemError";

    private string? text;
    public required string? Text
    {
        get => this.text; set => Set (ref this.text, value);
    }

    private Guid associatedDBMessagePublicId;

    public required Guid PublicId
    {
        get => this.associatedDBMessagePublicId; set => Set(ref this.associatedDBMessagePublicId, value);
    }
}
