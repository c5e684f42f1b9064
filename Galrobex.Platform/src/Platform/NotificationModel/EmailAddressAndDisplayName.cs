/*
 * Holds a sender or recipient mailbox: an address that must be non-blank at construction, plus an
 * optional display name.
 */
using Calcium;

namespace Galrobex.Platform.NotificationModel;

/// <summary>
/// Represents an email address and optional display name.
/// </summary>
public class EmailAddressAndDisplayName
{
    public string Address { get; set; }

    public string? DisplayName { get; set; }

    public EmailAddressAndDisplayName(string address, string? displayName = null)
    {
        Address = address.AssertArg()
            .IsNotNullOrWhiteSpace();

        DisplayName = displayName;
    }

    public MimeKit.MailboxAddress ToMailboxAddress() => new(DisplayName ?? string.Empty, Address);
}
