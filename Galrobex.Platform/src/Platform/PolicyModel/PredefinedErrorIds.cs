/*
 * Provides fixed GUIDs that name common validation failures, such as invalid, missing, too short
 * or too big, so errors can be matched by id. Each value is written in the source and set once at
 * type initialization, so every read and every run returns the same id. Changing one changes the
 * id carried by every error that uses it.
 */
namespace Galrobex.Platform.PolicyModel;

public static class PredefinedErrorIds
{
    public static Guid Invalid
    {
        get;
    } = new("c03ea20b-ae5b-40b5-9c09-704580ada1df");

    public static Guid NullOrWhiteSpace
    {
        get;
    } = new("bc6fa571-74d3-45ab-b5c9-298a49fcb20c");

    public static Guid TooShort
    {
        get;
    } = new("ff487163-4603-47ad-a037-95fc6bf5945e");

    public static Guid TooLong
    {
        get;
    } = new("e52e69b9-f111-4d0f-83ea-09387f3876de");

    public static Guid TooSmall
    {
        get;
    } = new("b6ad10bd-7237-44bf-8a6c-d3ad74e06773");

    public static Guid TooBig
    {
        get;
    } = new("3ff81eca-a842-4b22-b497-92a1e9248360");

    public static Guid Missing
    {
        get;
    } = new("8240df8a-6458-4f88-84bf-b2512adbae5e");

    public static Guid MustNotBeProvided
    {
        get;
    } = new("3459eb3c-6bde-419d-b0f4-b31de7b2d579");
}
