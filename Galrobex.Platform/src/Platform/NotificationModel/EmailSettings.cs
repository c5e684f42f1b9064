/*
 * Where and as whom email is sent: the SMTP host, port and account, and the sender's address and
 * name. IsValid lists what is missing.
 */
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform.NotificationModel;

public class EmailSettings
{
    public string? Host { get; set; }

    public int Port { get; set; } = 465;

    public string? SmptUsername { get; set; }

    public string? SmtpPassword { get; set; }

    public string? FromAddress { get; set; }

    public string? FromDisplayName { get; set; }

    public bool IsValid([NotNullWhen(false)] out IList<string>? errorMessages)
    {
        var errors = new List<string>();
        if (string.IsNullOrWhiteSpace(Host))
            errors.Add("Host is required.");
        if (Port is <= 0 or > 65535)
            errors.Add("Port must be from 1 to 65535.");
        if (string.IsNullOrWhiteSpace(SmptUsername))
            errors.Add("SMTP username is required.");
        if (string.IsNullOrWhiteSpace(FromAddress))
            errors.Add("From address is required.");

        errorMessages = errors.Count > 0 ? errors : null;
        return errors.Count == 0;
    }
}
