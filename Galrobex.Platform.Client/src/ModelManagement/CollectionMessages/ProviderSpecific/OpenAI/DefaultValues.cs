namespace Galrobex.Platform.ModelManagement.CollectionMessages.ProviderSpecific.OpenAI;

/// <summary>
/// Provides default values for OpenAI-related properties.
/// </summary>
internal static class DefaultValues
{
  #region Public Fields

  /// <summary>
  /// The default base URI for OpenAI requests.
  /// </summary>
  public static readonly string BaseUri = "https://api.openai.com/v1/chat/completions";

  /// <summary>
  /// The default model name for OpenAI requests.
  /// </summary>
  public static readonly string ModelName = "gpt-4o";

  #endregion
}
