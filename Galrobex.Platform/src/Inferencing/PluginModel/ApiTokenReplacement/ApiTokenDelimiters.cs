/*
 * Pairs the "<%=" and "%>" markers that enclose replaceable tokens, and wraps text between them.
 */
using Calcium.ResourcesModel;

namespace Galrobex.Inferencing.PluginModel.ApiTokenReplacement;

public static class ApiTokenDelimiters
{
    public static readonly string Start = "<%=";
    public static readonly string End = "%>";

    public static TagDelimiters Delimiters { get; } = new TagDelimiters(Start, End);

    public static string PlaceBetween(string text)
    {
        return Start + text + End;
    }
}
