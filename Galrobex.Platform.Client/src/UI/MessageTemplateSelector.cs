/*
 * Chooses a data template for a chat message by resolving a string key and looking it up in
 * AvailableTemplates, which markup fills as the selector's content. A message implementing
 * ITemplateNameProvider supplies its own key, and a ChatMessage uses its ActorType name. Match and
 * Build share GetKey, so when Match returns true, Build finds a template.
 */
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using Avalonia.Metadata;
using System;
using System.Collections.Generic;
using Galrobex.Platform.Inferencing;
using Galrobex.Platform.UI;
using Galrobex.Shell.Localizability.LocalizedResources;

namespace Galrobex.Platform.UI;

public class MessageTemplateSelector : IDataTemplate
{
    [Content]
    public Dictionary<string, IDataTemplate> AvailableTemplates { get; } = new ();

    public Control Build(object? param)
    {
        if (param is not IChatMessage message)
        {
            throw new ArgumentException ("Expected a " + nameof(ChatMessage) + " param");
        }

        string key = GetKey (message);
        if (key == null)
        {
            throw new ArgumentException ($"Key resolved as null.");
        }

        // A key absent from the dictionary makes this indexer throw KeyNotFoundException; the
        // check below handles a key that is present but mapped to null.
        ITemplate<object?, Control> template = (ITemplate<object?, Control>)this.AvailableTemplates [key];
        if (template == null)
        {
            throw new ArgumentException ("Template not in collection: " + key);
        }

        return template.Build (param)!;
    }

    private string GetKey(IChatMessage message)
    {
        if (message is ITemplateNameProvider nameProvider)
        {
            return nameProvider.TemplateName;
        }

        if (message is ChatMessage chatMessage)
        {
            // The enum member name becomes the key, so dictionary keys in markup must be spelled
            // exactly as the ActorType member names.
            return chatMessage.ActorType.ToString();
        }

        return null;
    }

    public bool Match(object? data)
    {
        if (data is null)
            return false;

        // A non-null value that is not an IChatMessage is not a match.
        if (data is not IChatMessage message)
            return false;
        string key = GetKey (message);

        return !string.IsNullOrEmpty (key) && this.AvailableTemplates.ContainsKey (key);
    }
}
