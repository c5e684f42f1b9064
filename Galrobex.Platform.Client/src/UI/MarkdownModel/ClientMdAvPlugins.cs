/*
 * The markdown plugin set that every markdown view of the client renders with.
 */
using Markdown.Avalonia;

namespace Galrobex.Platform.UI.MarkdownModel;

public class ClientMdAvPlugins : MdAvPlugins
{
}
