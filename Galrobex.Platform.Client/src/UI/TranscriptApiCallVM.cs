/*
 * Wraps one assistant API call record for display, passing its plugin name, endpoint and request
 * body JSON through unchanged; the constructor rejects a null record, so every getter reads a
 * non-null object.
 */
using Calcium;
using Calcium.UIModel.Validation;
using Galrobex.Platform.Inferencing.TranscriptModel;
using Galrobex.Platform.UI;

namespace Galrobex.Platform.UI;

public class TranscriptApiCallVM : ViewModelBaseEx
	{
	private readonly TranscriptAssistantApiCallDto apiCall;

	public TranscriptApiCallVM(TranscriptAssistantApiCallDto apiCall)
		{
		this.apiCall=AssertArg.IsNotNull(apiCall, nameof(apiCall));
		}

	public string PluginName
		{
		get { return apiCall.PluginName; }
		}

	public string Endpoint
		{
		get { return apiCall.Endpoint; }
		}

	public string RequestBodyJson
		{
		get { return apiCall.RequestBodyJson; }
		}
	}
