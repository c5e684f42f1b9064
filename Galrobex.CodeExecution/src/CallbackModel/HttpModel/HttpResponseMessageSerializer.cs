using System.Linq;
using System.Net;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using Galrobex.CodeExecution.CallbackModel.HttpModel;
#if NET6_0_OR_GREATER
#nullable enable
#endif

namespace Galrobex.CodeExecution.CallbackModel.HttpModel
{
    public static class HttpResponseMessageSerializer
    {
        public static string Serialize(HttpResponseMessage response)
        {
            var state = new HttpResponseMessageState(response);
            return JsonSerializer.Serialize(state);
        }

        public static HttpResponseMessage? Deserialize(string serializedState)
        {
            var state = JsonSerializer.Deserialize<HttpResponseMessageState>(serializedState);
            return state?.ToHttpResponseMessage();
        }
    }

    public class HttpResponseMessageState
    {
        public HttpStatusCode StatusCode { get; set; }
        public string ReasonPhrase { get; set; } = string.Empty;
        public Dictionary<string, List<string>> Headers { get; set; } = [];
        public string Content { get; set; } = null!;
        public Dictionary<string, List<string>> ContentHeaders { get; set; } = null!;
        public string? ContentType { get; set; }

        public HttpResponseMessageState() { }

        public HttpResponseMessageState(HttpResponseMessage response)
        {
            StatusCode = response.StatusCode;
            ReasonPhrase = response.ReasonPhrase ?? string.Empty;
            Headers = response.Headers.ToDictionary(h => h.Key, h => h.Value.ToList());

            string ReadContentAsString(HttpContent content)
            {
                using Stream stream = content.ReadAsStream();
                using StreamReader reader = new(stream);
                return reader.ReadToEnd();
            }

            byte[] ReadContentAsByteArray(HttpContent content)
            {
                using Stream stream = content.ReadAsStream();
                using MemoryStream ms = new();
                stream.CopyTo(ms);
                return ms.ToArray();
            }

            if (response.Content is { } content)
            {
                if (content.Headers is var headers && headers != null)
                    ContentHeaders = headers.ToDictionary(h => h.Key, h => h.Value.ToList());

                string? contentTypeString = headers?.ContentType?.ToString();

                if (content is FormUrlEncodedContent formContent)
                {
                    Content = ReadContentAsString(formContent);
                    contentTypeString ??= "application/x-www-form-urlencoded";
                }
                else if (content is MultipartFormDataContent multipartContent)
                {
                    List<HttpRequestMessageState.MultipartPart> parts = [];
                    foreach (var item in multipartContent)
                    {
                        string partContent = Convert.ToBase64String(ReadContentAsByteArray(item));
                        var partHeaders = item.Headers.ToDictionary(h => h.Key, h => h.Value.ToArray());
                        parts.Add(new HttpRequestMessageState.MultipartPart { Headers = partHeaders, Content = partContent });
                    }
                    Content = JsonSerializer.Serialize(parts);
                    contentTypeString ??= "multipart/form-data";
                }
                else if (content is StringContent stringContent)
                {
                    Content = ReadContentAsString(stringContent);
                    contentTypeString ??= "text/plain";
                }
                else if (content is ByteArrayContent byteContent)
                {
                    byte[] bytes = ReadContentAsByteArray(byteContent);
                    Content = Convert.ToBase64String(bytes);
                    if (contentTypeString?.StartsWith("image/") != true)
                        contentTypeString = "application/octet-stream";
                }
                else if (content.Headers.ContentLength > 0 || content.Headers.ContentLength == null)
                {
                    if (contentTypeString?.StartsWith("image/") == true || contentTypeString?.StartsWith("application/octet-stream") == true)
                        Content = Convert.ToBase64String(ReadContentAsByteArray(content));
                    else
                        Content = ReadContentAsString(content);
                    contentTypeString ??= "text/plain";
                }

                ContentType = contentTypeString;
            }
        }

        public HttpResponseMessage ToHttpResponseMessage()
        {
            var message = new HttpResponseMessage
            {
                StatusCode = StatusCode,
                ReasonPhrase = ReasonPhrase,
            };

            foreach (var kvp in Headers)
            {
                message.Headers.TryAddWithoutValidation(kvp.Key, kvp.Value);
            }

            if (Content != null)
            {
                HttpContent? content;

                if (ContentType?.StartsWith("image/") == true)
                {
                    content = new ByteArrayContent(Convert.FromBase64String(Content));
                    content.Headers.ContentType = new MediaTypeHeaderValue(ContentType.Split(';')[0]);
                }
                else if (ContentType?.StartsWith("application/x-www-form-urlencoded") == true)
                {
                    content = new FormUrlEncodedContent(
                        Content.Split('&', StringSplitOptions.RemoveEmptyEntries)
                               .Select(pair => pair.Split('=', 2))
                               .Select(kv => new KeyValuePair<string, string>(WebUtility.UrlDecode(kv[0]), kv.Length > 1 ? WebUtility.UrlDecode(kv[1]) : string.Empty))
                    );
                }
                else if (ContentType?.StartsWith("multipart/form-data") == true)
                {
                    var multipart = new MultipartFormDataContent();
                    var parts = JsonSerializer.Deserialize<List<HttpRequestMessageState.MultipartPart>>(Content);
                    foreach (var part in parts!)
                    {
                        var partContent = new ByteArrayContent(Convert.FromBase64String(part.Content));
                        foreach (var header in part.Headers)
                        {
                            partContent.Headers.TryAddWithoutValidation(header.Key, header.Value);
                        }
                        multipart.Add(partContent);
                    }
                    content = multipart;
                }
                else if (ContentType?.StartsWith("application/octet-stream") == true)
                {
                    content = new ByteArrayContent(Convert.FromBase64String(Content));
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(ContentType))
                    {
                        content = new StringContent(
                            Content,
                            Encoding.UTF8,
                            ContentType.Split(';')[0]
                        );
                    }
                    else
                    {
                        content = new StringContent(Content, Encoding.UTF8);
                    }

                    if (!string.IsNullOrWhiteSpace(ContentType))
                    {
                        if (ContentHeaders == null || !ContentHeaders.ContainsKey("Content-Type"))
                        {
                            if (MediaTypeHeaderValue.TryParse(ContentType, out var mediaTypeHeader))
                            {
                                content.Headers.ContentType = mediaTypeHeader;
                            }
                            else
                            {
                                content.Headers.ContentType = new MediaTypeHeaderValue(ContentType.Split(';')[0]);
                            }
                        }
                    }
                }

                if (ContentHeaders != null)
                {
                    foreach (var header in ContentHeaders)
                    {
                        if (header.Key.Equals("Content-Length", StringComparison.OrdinalIgnoreCase) || content.Headers.Contains(header.Key))
                            continue;
                        content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                }

                message.Content = content;
            }
            else
            {
                message.Content = null;
            }

            return message;
        }
    }
}
