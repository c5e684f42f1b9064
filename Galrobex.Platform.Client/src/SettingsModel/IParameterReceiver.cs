/*
 * Accepts a batch of parameter messages keyed by string name in one call.
 */
using Galrobex.Platform.SettingsModel.RpcMessages;

namespace Galrobex.Platform.SettingsModel;

public interface IParameterReceiver
{
	void ReceiveParameters(IDictionary<string, ParameterMessage> parameters);
}
