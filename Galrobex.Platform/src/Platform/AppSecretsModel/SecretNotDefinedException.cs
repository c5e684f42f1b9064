/*
 * Keeps the unresolved key available in SecretKey alongside the message.
 */
namespace Galrobex.Platform.AppSecretsModel;

public class SecretNotDefinedException : PlatformException
{
	public SecretNotDefinedException(string secretKey) : base($"The secret '{secretKey}' was not resolved.")
	{
		SecretKey = secretKey;
	}

	public string SecretKey { get; }
}
