/*
 * Stand-in for the frame grabber of the VideoFeedMonitor plugin, which reads a frame from a camera
 * (a device, out of reach here). It takes the current picture from the feed's address: an HTTP
 * address that serves a still JPEG (as many cameras do), or a file. The picture is written as it
 * comes; it is not decoded or compressed again.
 */
namespace Galrobex.Platform.MediaModel.VideoFeedSupport;

public class VideoFeedImageExtractor(string feedUrl)
{
	private static readonly HttpClient httpClient = new();

	public void CaptureFrameToJpgFile(string destinationPath, int quality)
	{
		var uri = new Uri(feedUrl);
		byte[] frame = uri.IsFile
			? File.ReadAllBytes(uri.LocalPath)
			: httpClient.GetByteArrayAsync(uri).GetAwaiter().GetResult();

		// A JPEG starts with the FF D8 marker.
		if (frame.Length < 2 || frame[0] != 0xFF || frame[1] != 0xD8)
		{
			throw new InvalidDataException($"The feed at '{uri.Host}{uri.AbsolutePath}' did not give a JPEG picture.");
		}

		File.WriteAllBytes(destinationPath, frame);
	}
}
