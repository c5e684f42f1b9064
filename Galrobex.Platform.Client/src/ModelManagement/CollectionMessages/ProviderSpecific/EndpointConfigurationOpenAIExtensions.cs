/*
 * Moves the three OpenAI-specific settings between endpoint objects: ToMessage packs them into a
 * new EndpointOpenAIMessage for the server, and CopyValuesFrom overwrites one configuration's
 * values with another's.
 */
namespace Galrobex.Platform.ModelManagement.CollectionMessages.ProviderSpecific;

/// <summary>
/// Provides extension methods for the <see cref="IEndpointOpenAI"/> interface.
/// </summary>
internal static class EndpointConfigurationOpenAIExtensions
{
  #region Public Methods

  /// <summary>
  /// Creates an OpenAI message to send to the server.
  /// </summary>
  /// <param name="configuration">The message to process.</param>
  /// <returns>An OpenAI endpoint message.</returns>
  internal static EndpointOpenAIMessage ToMessage(this IEndpointOpenAI configuration)
  {
    // Only these three members are read from configuration; nothing else it holds goes into the
    // message.
    return new EndpointOpenAIMessage
    {
      OpenAIOrganization = configuration.OpenAIOrganization,
      OpenAIProject = configuration.OpenAIProject,
      ThirdPartyModelName = configuration.ThirdPartyModelName
    };
  }

  /// <summary>
  /// Applies the values from the <paramref name="source"/> to the <paramref name="target"/>.
  /// </summary>
  /// <param name="target">The configuration that receives changes.</param>
  /// <param name="source">The configuration whose values are used to update the <paramref name="target"/>.</param>
  internal static void CopyValuesFrom(this IEndpointOpenAI target, IEndpointOpenAI source)
  {
    // Values are copied as-is, so an empty value in source replaces a value set on target; a null
    // target or source throws NullReferenceException at this first access.
    target.OpenAIOrganization = source.OpenAIOrganization;
    target.OpenAIProject = source.OpenAIProject;
    target.ThirdPartyModelName = source.ThirdPartyModelName;
  }

  #endregion
}
