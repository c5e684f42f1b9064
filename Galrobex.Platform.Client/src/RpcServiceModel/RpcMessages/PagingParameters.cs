using ProtoBuf;

namespace Galrobex.Platform.RpcServiceModel.RpcMessages;

/// <summary>
/// A collection of paging parameters.
/// </summary>
[ProtoContract]
public class PagingParameters
{
  /// <summary>
  /// The requested page index.
  /// </summary>
  [ProtoMember(1, IsRequired = true)]
  public long PageIndex { get; set; }
  /// <summary>
  /// The maximum number of items to return per page.
  /// </summary>
  [ProtoMember(2, IsRequired = false)]
  public long ItemsPerPageMax { get; set; }
}
