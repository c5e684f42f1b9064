/*
 * Carries an old and a new UI culture name, both nullable and fixed once constructed.
 */
namespace Galrobex.Shell.SettingsModel.Messages;

public class UICultureChangingMessage
{
    public string? OldCulture { get; private set; }

    /// <summary>Optional NewCulture. Might be null.</summary>
    public string? NewCulture { get; private set; }

    public UICultureChangingMessage(string? oldCulture, string? newCulture)
    {
        OldCulture = oldCulture;
        NewCulture = newCulture;
    }
}
