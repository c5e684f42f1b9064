/*
 * Response-side counterpart of ICompletionContentMappings: it picks the ICompletionResponse for an
 * ApiFormatId from a raw response. The default implementation is registered as a singleton.
 */
using Calcium.InversionOfControl;
using Galrobex.Platform.Inferencing.CompletionModel.Implementation;

namespace Galrobex.Platform.Inferencing.CompletionModel;

[DefaultType(typeof(ResponseFormatMappings), Singleton = true)]
public interface IResponseFormatMappings
{
    ICompletionResponse GetResponseForFormat(ApiFormatId apiFormatId, LlmRawResponse llmRawResponse);
}
