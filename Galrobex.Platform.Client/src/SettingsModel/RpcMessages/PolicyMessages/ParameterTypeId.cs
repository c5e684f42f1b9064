/*
 * The type of a policy parameter's value. The client sets none of them itself.
 */
namespace Galrobex.Platform.SettingsModel.RpcMessages.PolicyMessages;

public enum ParameterTypeId : byte
{
}
