/*
 * Escapes a string for placement inside a JSON string literal, without adding the surrounding
 * quotes. Quote, backslash and the common whitespace controls get their short escapes.
 */
using System.Text;

namespace Galrobex.Platform.Text;

public static class JsonEscaper
{
    public static string EscapeForJson(this string value)
    {
        var escaped = new StringBuilder();
        foreach (char c in value)
        {
            switch (c)
            {
                case '"': escaped.Append("\\\""); break;
                case '\\': escaped.Append("\\\\"); break;
                case '\n': escaped.Append("\\n"); break;
                case '\r': escaped.Append("\\r"); break;
                case '\t': escaped.Append("\\t"); break;
                case '\b': escaped.Append("\\b"); break;
                case '\f': escaped.Append("\\f"); break;
                default:
                    if (char.IsControl(c))
                        escaped.AppendFormat("\\u{0:x4}", (int)c);
                    else
                        escaped.Append(c);
                    break;
            }
        }
        return escaped.ToString();
    }
}
