/*
 * Appends text followed by a bare line feed, so output has Unix line endings whatever the
 * platform's Environment.NewLine.
 */
using System.Text;

namespace Galrobex.Platform.Text
{
    public static class StringBuilderExtensions
    {
        public static StringBuilder AppendLineUnix(this StringBuilder sb, string text)
        {
            return sb.Append(text).Append('\n');
        }

        public static StringBuilder AppendLineUnix(this StringBuilder sb)
        {
            return sb.Append('\n');
        }
    }
}
