/*
 * An object that can describe itself in Markdown.
 */
namespace Galrobex.Platform.Text.Markdown;

public interface IMarkdownConvertible
{
    string ToMarkdown();
}
