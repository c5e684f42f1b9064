/*
 * Sends one email per call. It reads the settings through the supplied delegate and rejects them
 * if their own validation fails. It then builds a MIME message whose body is converted from
 * markdown and delivers it over an SMTP connection that is opened, authenticated, used and closed
 * within the call. The converter is created on the first send and reused afterwards.
 */
using Calcium;
using Calcium.Concurrency;
using MailKit.Net.Smtp;
using MimeKit;
using Galrobex.Platform.Text.Markdown;

namespace Galrobex.Platform.NotificationModel;

public class EmailService: IEmailService
{
    private readonly Func<EmailSettings> getSettings;
    private readonly Lazy<MarkdownToEmailConverter> markdownConverter = new(() => new MarkdownToEmailConverter());

    public EmailService(Func<EmailSettings> getSettings)
    {
        this.getSettings = getSettings.AssertArg().IsNotNull();
    }

    private EmailSettings GetSettingsAndThrowIfInvalid()
    {
        // The delegate runs on every send, so changed settings take effect on the next message
        // without recreating the service.
        EmailSettings settings = getSettings();
        if (!settings.IsValid(out IList<string>? errorMessages))
        {
            throw new ArgumentException("Settings is not valid: " + string.Join(", ",errorMessages), nameof(settings));
        }
        return settings;
    }

    /// <summary>
    /// Sends an email asynchronously.
    /// </summary>
    /// <param name="body">A markdown formatted string of the body of the email.</param>
    public async Task SendAsync(
        EmailAddressAndDisplayName toAddress,
        EmailAddressAndDisplayName fromAddress,
        string subject,
        string body,
        CancellationToken token)
    {
        EmailSettings settings = GetSettingsAndThrowIfInvalid();

        MimeMessage message = new();
        message.From.Add(fromAddress.ToMailboxAddress());
        message.To.Add(toAddress.ToMailboxAddress());
        message.Subject = subject;
        message.Body = markdownConverter.Value.CreateBodyFromMarkdown(body);

        using SmtpClient client = new();
        // The third argument requests SSL on connect. Authentication must follow the connection
        // and come before sending.
        await client.ConnectAsync(settings.Host, settings.Port, true, token).NoSync();
        await client.AuthenticateAsync(settings.SmptUsername, settings.SmtpPassword, token).NoSync();
        await client.SendAsync(message, token).NoSync();
        await client.DisconnectAsync(true, token).NoSync();
    }

    public Task SendAsync(
        EmailAddressAndDisplayName toAddress,
        string subject,
        string body,
        CancellationToken token = default)
    {
        EmailSettings settings = GetSettingsAndThrowIfInvalid();
        
        // The sender comes from the settings, which the other overload reads and validates again,
        // so getSettings runs twice for each message.
        EmailAddressAndDisplayName fromAddress = new(settings.FromAddress, settings.FromDisplayName);
        return SendAsync(toAddress, fromAddress, subject, body, token);
    }
}
