/*
 * Supplies a markdown scroll viewer that, on construction, replaces its plugin set with
 * MarkdownModel.ClientMdAvPlugins, so every instance in the client renders with the same plugin
 * configuration.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Metadata;
using Avalonia.Controls.Templates;
using Calcium.ComponentModel;
using Galrobex.Shell.ComponentModel;
using Galrobex.Shell.UI;
using ReactiveUI;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using Markdown.Avalonia;

namespace Galrobex.Platform.UI;

public class ClientMarkdownViewer : MarkdownScrollViewer
{
    public ClientMarkdownViewer()
    {
        // Assigned in the constructor, so the plugins are already in place before markup or
        // bindings set any markdown content.
        Plugins = new MarkdownModel.ClientMdAvPlugins ();
    }
}
