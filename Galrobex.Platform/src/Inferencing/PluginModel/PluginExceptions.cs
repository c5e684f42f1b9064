/*
 * The failures a plugin raises about the call it was given. The plugin proxy turns each into the
 * status code of the call's response: a request that is not valid or lacks a property gives 400, a
 * missing item 404, content that cannot be processed 400 with its errors; a plugin that is not set
 * up raises a configuration failure.
 */
namespace Galrobex.Inferencing.PluginModel;

public class InvalidApiRequestException(string message) : Exception(message);

public class MissingPropertyException(string propertyName) : Exception($"'{propertyName}' is required.");

public class NotFoundException(string message) : Exception(message);

public class ConfigurationException(string message) : Exception(message);

public class UnprocessableContentException : Exception
{
	public UnprocessableContentException(string message) : base(message)
	{
	}

	public UnprocessableContentException(string message, IEnumerable<object> errors) : base(message)
	{
		Errors = errors.ToList();
	}

	public UnprocessableContentException(string message, Exception innerException) : base(message, innerException)
	{
	}

	/// <summary>
	/// What could not be processed, such as the compilation errors of code.
	/// </summary>
	public IReadOnlyList<object> Errors { get; } = [];
}
