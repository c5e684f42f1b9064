/*
 * Sends an email whose body is written in Markdown, from a given sender or from the one the
 * settings name.
 */
namespace Galrobex.Platform.NotificationModel;

public interface IEmailService
{
    Task SendAsync(EmailAddressAndDisplayName toAddress, EmailAddressAndDisplayName fromAddress, string subject, string body, CancellationToken token);

    Task SendAsync(EmailAddressAndDisplayName toAddress, string subject, string body, CancellationToken token = default);
}
