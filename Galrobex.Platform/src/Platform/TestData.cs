/*
 * Fixed user id and email recipient for tests inside this assembly.
 */
namespace Galrobex.Platform;

internal class TestData
{
    internal static readonly Guid DefaultUserId = Guid.Parse("96370EAB-9DC4-480C-B068-C7C5F0D5B8CB");
    internal const string DefaultEmailRecipient = "test.recipient@mail.example";

}
