/*
 * Turns a Guid into a 22-character URL-safe Base64 string and back. Encode swaps '/' and '+' for
 * '_' and '-' and drops the two '=' padding characters that end every 16-byte Base64 form. Decode
 * restores the padding, then re-encodes the result and rejects any input that does not round-trip
 * exactly.
 */
namespace Galrobex.Inferencing.ExceptionHandling;

public class GuidUtility
{
    public static string Encode(Guid guid)
    {
        return Convert.ToBase64String(guid.ToByteArray()).Replace("/", "_").Replace("+", "-").Substring(0, length: 22);
    }

    public static Guid Decode(string value)
    {
        if (value.Length != 22)
        {
            throw new ArgumentException("A ShortGuid must be exactly 22 characters long. Receive a character string.");
        }
        byte[] data = Convert.FromBase64String(value.Replace("_", "/").Replace("-", "+") + "==");
        Guid result = new Guid(data);
        string sanityCheck = Encode(result);
        if (sanityCheck != value)
        {
            throw new FormatException($"Invalid strict ShortGuid encoded string. The string '{value}' is valid URL-safe Base64, but failed a round-trip test expecting '{sanityCheck}'.");
        }
        return result;
    }
}
