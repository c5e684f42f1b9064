/*
 * Declares the secret lookup contract and its default singleton implementation, which reads
 * secrets from process environment variables.
 */
using Calcium;
using Calcium.InversionOfControl;

namespace Galrobex.Platform.AppSecretsModel;

/// <summary>Something providing access to secrets</summary>
[DefaultType(typeof(AppSecrets), Singleton = true)]
public interface IAppSecrets
{
	/// <summary>Get a value</summary>
	/// <returns>Null if not found</returns>
	Task<string> GetSecretAsync(string key);
}

internal class AppSecrets : IAppSecrets
{
	public Task<string> GetSecretAsync(string key)
	{
		return GetEnvironmentVariableAsync(key);
	}

	private Task<string> GetEnvironmentVariableAsync(string key)
	{
		// Exceptions from the lookup come back as a faulted task instead of being thrown from the
		// call.
		try
		{
			return Task.FromResult(Environment.GetEnvironmentVariable(key));
		}
		catch(Exception ex)
		{
			return Task.FromException<string>(ex);
		}
	}
}
