namespace Galrobex.Platform.Tooling.RpcToolsRegistrationService;

/// <summary>
/// Represents a request to report if toolset information for registration as provider.
/// </summary>
[ProtoContract]
public class RegisterAsProviderRequest : IToolsetExternalIdProvider
{
  #region Public Properties

  /// <summary>
  /// Gets or sets the public identifier of the toolset.
  /// </summary>
  [ProtoMember(1, IsRequired = true)]
  public required Guid ToolsetExternalId { get; set; }

  /// <summary>
  /// Gets or sets the URL of the tool provider.
  /// </summary>
  [ProtoMember(2, IsRequired = true)]
  public required string ProviderUrl { get; set; }

  /// <summary>
  /// Gets or sets the tools that the provider offers.
  /// </summary>
  [ProtoMember(3, IsRequired = true)]
  public required IList<ToolMessage> Tools { get; set; } = [];

  /// <summary>
  /// Gets or sets the contracts that the provider supports.
  /// </summary>
  [ProtoMember(4, IsRequired = true)]
  public required IList<ContractMessage> Contracts { get; set; } = [];

  /// <summary>
  /// Gets or sets the programming language of the provider.
  /// </summary>
  [ProtoMember(5, IsRequired = true)]
  public required ProgrammingLanguageId ProgrammingLanguageId { get; set; }

  /// <summary>
  /// Gets or sets the headers to be included in requests to the provider.
  /// </summary>
  [ProtoMember(6, IsRequired = false)]
  public IList<HeaderMessage> Headers { get; set; } = [];

  #endregion
}
