/*
 * Carries an old and a new UI culture name as a message. Either may be null, and both are fixed
 * once constructed.
 */
using Calcium;
namespace Galrobex.Shell.SettingsModel.Messages;

public class UICultureChangeMessage
{
    /// <summary>OldCulture</summary>
    public string? OldCulture { get; private set; }
    
    /// <summary>Optional NewCulture. Might be null.</summary>
    public string? NewCulture { get; private set; }

    public UICultureChangeMessage(string? oldCulture, string? newCulture)
    {
        OldCulture = oldCulture;
        NewCulture = newCulture;
    }
}
