/*
 * Ids of the events written to the technical log.
 */
namespace Galrobex.Platform.Eventing;

public enum EventIds
{
	MediaUploadServiceRpcError,
	MediaUploadFatalError,
}
