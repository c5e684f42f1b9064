/*
 * The request and response of a frame capture: the feed's address, in which API tokens such as
 * <%=Key:WebCam%> are replaced, and the name of the picture written to the home folder.
 */
using System.Text.Json.Serialization;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins.VideoFeedMonitoring;

[GenerateSchema]
public class CaptureImageFromFeedRequest
{
	[SchemaProperty(Required = true, Description = "The URL of the video feed, e.g. 'rtsp://user:<%=Key:WebCam%>@camera:554/stream'.")]
	[JsonPropertyName("rtspUrl")]
	public string RtspUrl { get; set; } = null!;
}

[GenerateSchema]
public class CaptureImageFromFeedResponse
{
	[SchemaProperty(Required = true, Description = "The path of the captured JPEG image, relative to the home directory.")]
	[JsonPropertyName("filePath")]
	public string FilePath { get; set; } = null!;
}
