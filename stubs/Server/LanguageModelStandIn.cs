/*
 * Stand-in for the language model provider (an OpenAI-style or Gemini HTTP API, out of reach
 * here), served on the server stand-in's own address. It speaks the three formats the platform
 * library sends: OpenAI chat completions (POST /v1/chat/completions), OpenAI responses
 * (POST /v1/responses) and Gemini generate-content (POST /v1beta/models/{model}:generateContent).
 * Its answer is worked out from the request, as the JSON object the system prompt asks for: after
 * plugin results it reports those results (and any picture that came with them); a user message
 * that holds a plugin call in the form the prompt teaches ({"plugin": ..., "endpoint": ...,
 * "requestBody": ...}, or a whole {"apiCalls": [...]}) is answered with that call; any other
 * message is answered from its own text.
 */
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Galrobex.ServerStandIn;

public static class LanguageModelStandIn
{
	record Message(string Role, string Text, List<string> Images);

	static readonly JsonSerializerOptions Readable = new() { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

	public static void Map(WebApplication app)
	{
		app.MapPost("/v1/chat/completions", (JsonObject request) =>
		{
			var messages = request["messages"]!.AsArray().Select(m => Read((string)m!["role"]!, m["content"])).ToList();
			var (reply, input, output) = Answer(messages);
			return new JsonObject
			{
				["id"] = "chatcmpl-" + Guid.NewGuid().ToString("N"),
				["object"] = "chat.completion",
				["created"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
				["model"] = (string?)request["model"] ?? "stand-in",
				["choices"] = new JsonArray(new JsonObject
				{
					["index"] = 0,
					["message"] = new JsonObject { ["role"] = "assistant", ["content"] = reply },
					["finish_reason"] = "stop",
				}),
				["usage"] = new JsonObject { ["prompt_tokens"] = input, ["completion_tokens"] = output, ["total_tokens"] = input + output },
			};
		});

		app.MapPost("/v1/responses", (JsonObject request) =>
		{
			var messages = request["input"]!.AsArray().Select(m => Read((string)m!["role"]!, m["content"])).ToList();
			var (reply, input, output) = Answer(messages);
			return new JsonObject
			{
				["id"] = "resp_" + Guid.NewGuid().ToString("N"),
				["object"] = "response",
				["created_at"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
				["status"] = "completed",
				["model"] = (string?)request["model"] ?? "stand-in",
				["output"] = new JsonArray(new JsonObject
				{
					["type"] = "message",
					["id"] = "msg_" + Guid.NewGuid().ToString("N"),
					["status"] = "completed",
					["role"] = "assistant",
					["content"] = new JsonArray(new JsonObject { ["type"] = "output_text", ["text"] = reply, ["annotations"] = new JsonArray() }),
				}),
				["usage"] = new JsonObject { ["input_tokens"] = input, ["output_tokens"] = output, ["total_tokens"] = input + output },
			};
		});

		app.MapPost("/v1beta/models/{model}:generateContent", (string model, JsonObject request) =>
		{
			var messages = new List<Message>();
			if (request["systemInstruction"] is JsonObject system)
				messages.Add(Read("system", system["parts"]));
			messages.AddRange(request["contents"]!.AsArray().Select(c => Read((string?)c!["role"] == "model" ? "assistant" : "user", c["parts"])));
			var (reply, input, output) = Answer(messages);
			return new JsonObject
			{
				["candidates"] = new JsonArray(new JsonObject
				{
					["content"] = new JsonObject { ["role"] = "model", ["parts"] = new JsonArray(new JsonObject { ["text"] = reply }) },
					["finishReason"] = "STOP",
					["index"] = 0,
				}),
				["usageMetadata"] = new JsonObject { ["promptTokenCount"] = input, ["candidatesTokenCount"] = output, ["totalTokenCount"] = input + output },
				["modelVersion"] = model,
			};
		});
	}

	/// <summary>
	/// A message of any of the three formats: its text parts, and a description of each picture.
	/// </summary>
	static Message Read(string role, JsonNode? content)
	{
		if (content is JsonValue value)
			return new Message(role, (string)value!, []);

		var texts = new List<string>();
		var images = new List<string>();
		foreach (var part in content?.AsArray() ?? [])
		{
			if ((string?)part!["text"] is { } text)
				texts.Add(text);
			else if (part["image_url"] is { } image)
				images.Add(Describe(image is JsonObject ? (string)image["url"]! : (string)image!));
			else if (part["inlineData"] is { } data)
				images.Add($"{(string)data["mimeType"]!}, {Convert.FromBase64String((string)data["data"]!).Length} bytes");
			else if (part["fileData"] is { } file)
				images.Add(Describe((string)file["fileUri"]!));
		}

		return new Message(role, string.Concat(texts), images);
	}

	static string Describe(string url) => url.StartsWith("data:")
		? $"{url[5..url.IndexOf(';')]}, {Convert.FromBase64String(url[(url.IndexOf(',') + 1)..]).Length} bytes"
		: url;

	/// <summary>
	/// The reply, and the word counts of the request and of the reply as their token counts.
	/// </summary>
	static (string Reply, int Input, int Output) Answer(List<Message> messages)
	{
		var latest = messages.Skip(messages.FindLastIndex(m => m.Role == "assistant") + 1).ToList();
		var results = latest.Select(m => Result(m.Text)).OfType<JsonObject>().ToList();
		var images = latest.SelectMany(m => m.Images).ToList();
		string user = latest.LastOrDefault(m => m.Role == "user" && Result(m.Text) is null)?.Text ?? string.Empty;

		JsonObject reply;
		if (results.Count > 0)
		{
			var lines = results.Select(r => (bool?)r["success"] == true
				? $"The call succeeded and returned: {Shorten(r["payload"]?.ToJsonString(Readable) ?? "nothing")}"
				: $"The call failed ({r["statusCode"]}): {Shorten(r["errors"]?.ToJsonString(Readable) ?? "no reason given")}");
			lines = lines.Concat(images.Select(i => $"I can see the picture that came with it ({i})."));
			reply = new JsonObject { ["message"] = string.Join("\n", lines) };
		}
		else if (Calls(user) is { } calls)
		{
			reply = new JsonObject
			{
				["message"] = "Calling " + string.Join(", ", calls.Select(c => $"{c!["plugin"]} {c["endpoint"]}")) + ".",
				["apiCalls"] = calls,
			};
		}
		else
		{
			int position = messages.Count(m => m.Role == "user" && Result(m.Text) is null);
			int words = user.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries).Length;
			reply = new JsonObject { ["message"] = $"Message {position} of this conversation: you wrote \"{user.Trim()}\" ({words} words)." };
		}

		string text = reply.ToJsonString(Readable);
		return (text, messages.Sum(m => Words(m.Text)), Words(text));
	}

	/// <summary>
	/// A plugin call's result as the conversation carries it, or null for any other text.
	/// </summary>
	static JsonObject? Result(string text) =>
		Parse(text) is JsonObject result && result.ContainsKey("callId") && result.ContainsKey("success") ? result : null;

	/// <summary>
	/// The plugin calls written in a user's message, in the form the system prompt teaches.
	/// </summary>
	static JsonArray? Calls(string text)
	{
		int start = text.IndexOf('{');
		if (start < 0 || Parse(text[start..(text.LastIndexOf('}') + 1)]) is not JsonObject call)
			return null;
		if (call["apiCalls"] is JsonArray calls)
			return (JsonArray)calls.DeepClone();
		return call.ContainsKey("plugin") && call.ContainsKey("endpoint") ? new JsonArray(call.DeepClone()) : null;
	}

	static JsonNode? Parse(string text)
	{
		try
		{
			return JsonNode.Parse(text);
		}
		catch (JsonException)
		{
			return null;
		}
	}

	static string Shorten(string text) => text.Length <= 800 ? text : text[..800] + "…";

	static int Words(string text) => text.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries).Length;
}
