/*
 * Part of the server stand-in: lets one cleartext port take both HTTP/1.1 and HTTP/2 with prior
 * knowledge. The client talks gRPC over HTTP/2 without TLS to a plain http:// address, and asks
 * the same address for its version over HTTP/1.1, but Kestrel serves a cleartext port with one of
 * the two only. The public port serves HTTP/1.1; a connection that opens with the HTTP/2 preface
 * is passed through, byte for byte, to a loopback port that serves HTTP/2.
 */
using System.Net;
using System.Net.Sockets;
using Microsoft.AspNetCore.Connections;

namespace Galrobex.ServerStandIn;

static class Http2PriorKnowledge
{
	static readonly byte[] Preface = "PRI * HTTP/2.0\r\n\r\nSM\r\n\r\n"u8.ToArray();

	/// <summary>
	/// A free loopback port for the HTTP/2 side.
	/// </summary>
	public static int FreePort()
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	public static Func<ConnectionDelegate, ConnectionDelegate> PassTo(int http2Port) => next => async connection =>
	{
		var input = connection.Transport.Input;
		var read = await input.ReadAtLeastAsync(Preface.Length, connection.ConnectionClosed);
		bool http2 = read.Buffer.Length >= Preface.Length
			&& System.Buffers.BuffersExtensions.ToArray(read.Buffer.Slice(0, Preface.Length)).AsSpan().SequenceEqual(Preface);
		// Nothing is consumed: whichever side serves the connection reads the same bytes again.
		input.AdvanceTo(read.Buffer.Start);

		if (!http2)
		{
			await next(connection);
			return;
		}

		using var http2Side = new TcpClient();
		await http2Side.ConnectAsync(IPAddress.Loopback, http2Port);
		var stream = http2Side.GetStream();
		var toHttp2 = input.CopyToAsync(stream, connection.ConnectionClosed);
		var fromHttp2 = stream.CopyToAsync(connection.Transport.Output.AsStream(), connection.ConnectionClosed);
		await Task.WhenAny(toHttp2, fromHttp2);
	};
}
