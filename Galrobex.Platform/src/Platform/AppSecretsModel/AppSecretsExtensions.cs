/*
 * Turns a null result from IAppSecrets into a SecretNotDefinedException carrying the key. An empty
 * string still counts as defined.
 */
namespace Galrobex.Platform.AppSecretsModel;

public static class AppSecretsExtensions
{
	/// <exception cref="SecretNotDefinedException">The specified secret is not defined</exception>
	public static async Task<string> GetSecretOrThrowAsync(this IAppSecrets appSecrets, string key)
	{
		// ReSharper disable once AssignNullToNotNullAttribute
		return await appSecrets.GetSecretAsync(key).NoSync() ?? throw new SecretNotDefinedException(key);
	}
}
