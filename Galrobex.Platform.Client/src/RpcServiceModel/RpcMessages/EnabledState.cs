/*
 * A setting that follows its default, or is forced on or off.
 */
namespace Galrobex.Platform.RpcServiceModel.RpcMessages;

public enum EnabledState : byte
{
    Default,
    Enabled,
    Disabled,
}
