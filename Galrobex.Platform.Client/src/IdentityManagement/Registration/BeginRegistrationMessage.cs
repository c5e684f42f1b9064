/*
 * Carries an email address, which must be set at creation; UserRegistrationService reacts to it by
 * opening the registration dialog.
 */
namespace Galrobex.Platform.IdentityManagement.Registration;

/// <summary>
/// A message that tells subscribers that the user is beginning registration.
/// The message subscriber will decide what to do upon receiving the message.
/// </summary>
public class BeginRegistrationMessage
{
    public required string EmailAddress { get; set; }
}
