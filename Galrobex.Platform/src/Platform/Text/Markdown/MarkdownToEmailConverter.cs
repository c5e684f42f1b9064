/*
 * Prepares email bodies: it blanks Markdown control characters in user text, and renders Markdown
 * into a multipart/alternative MIME entity holding the source as plain text and the Markdig HTML
 * alongside.
 */
using System.Text;
using Calcium;
using Markdig;
using MimeKit;

namespace Galrobex.Platform.Text.Markdown;

internal class MarkdownToEmailConverter
{
    private readonly HashSet<char> specials = new()
    {
        '*', '_', '`', '[', ']', '(', ')', '#', '+', '-', '!', '|', '>', '{', '}'
    };

    internal string SanitizeUserInputForEmailBody(string userText)
    {
        var sb = new StringBuilder(userText.Length);

        foreach (var ch in userText)
        {
            // Each special character becomes a space rather than being dropped, so length and word
            // breaks are kept; e.g. "*hi*" becomes " hi ".
            if (specials.Contains(ch))
                sb.Append(' ');
            else
                sb.Append(ch);
        }

        return sb.ToString();
    }

    internal MimeEntity CreateBodyFromMarkdown(string markdown)
    {
        AssertArg.IsNotNull(markdown);

        var pipeline = new MarkdownPipelineBuilder()
            .UseAdvancedExtensions()
            .Build();

        var html = Markdig.Markdown.ToHtml(markdown, pipeline); // Render Markdown → HTML

        // Build a multipart/alternative: text + html
        var alternative = new MultipartAlternative();

        // Plain text part (fallback)
        alternative.Add(new TextPart("plain") {Text = markdown});

        // HTML part
        alternative.Add(new TextPart("html") {Text = html});

        return alternative;
    }
}
