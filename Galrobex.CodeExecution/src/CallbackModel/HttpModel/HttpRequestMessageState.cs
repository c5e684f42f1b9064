using System.Linq;
using System.Net.Http.Headers;
using System.Text.Json;
using Calcium.Networking.UrlParsing;
#if NET6_0_OR_GREATER
#nullable enable
#endif

namespace Galrobex.CodeExecution.CallbackModel.HttpModel
{
    public class HttpRequestMessageState
    {
        public Dictionary<string, List<string>> Headers { get; set; } = [];
        public string Method { get; set; } = null!;
        public string RequestUri { get; set; } = null!;
        private Dictionary<string, List<string>> ContentHeaders { get; set; } = null!;
        private Dictionary<string, object> Options { get; set; } = null!;
        public string Content { get; set; } = null!;
        public string ContentType { get; set; } = null!;
        public string? BaseAddress { get; set; }

        public class MultipartPart
        {
            public Dictionary<string, string[]> Headers { get; set; } = [];
            public string Content { get; set; } = string.Empty;
        }

        private readonly Version httpVersion;
        private readonly UriCreator uriCreator = new();

        public HttpRequestMessageState() { }

        public HttpRequestMessageState(HttpRequestMessage request, Uri? baseAddress = null, HttpRequestHeaders? defaultHeaders = null)
        {
            Method = request.Method.Method;
            RequestUri = request.RequestUri?.ToString() ?? string.Empty;
            Headers = request.Headers.ToDictionary(pair => pair.Key, pair => pair.Value.ToList());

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

            BaseAddress = baseAddress?.ToString();

            httpVersion = request.Version;
            if (request.Options is { } options && options.Any())
            {
                Options = [];
                foreach (var option in options)
                {
                    if (option.Value is string || option.Value?.GetType().IsValueType == true)
                    {
                        Options[option.Key] = option.Value;
                    }
                }
            }

            if (defaultHeaders != null)
            {
                foreach (var defaultHeader in defaultHeaders)
                {
                    if (!Headers.ContainsKey(defaultHeader.Key))
                        Headers.Add(defaultHeader.Key, defaultHeader.Value.ToList());
                }
            }

            if (request.Content != null)
            {
                if (request.Content?.Headers is var headers && headers != null)
                    ContentHeaders = headers.ToDictionary(pair => pair.Key, pair => pair.Value.ToList());

                string? contentTypeString = headers?.ContentType?.ToString();

                if (request.Content is FormUrlEncodedContent formContent)
                {
                    Content = ReadContentAsString(formContent);
                    ContentType = contentTypeString ?? "application/x-www-form-urlencoded";
                }
                else if (request.Content is MultipartFormDataContent multipartContent)
                {
                    List<MultipartPart> parts = [];
                    foreach (var item in multipartContent)
                    {
                        string partContent = Convert.ToBase64String(ReadContentAsByteArray(item));
                        var partHeaders = item.Headers.ToDictionary(h => h.Key, h => h.Value.ToArray());
                        parts.Add(new MultipartPart { Headers = partHeaders, Content = partContent });
                    }
                    Content = JsonSerializer.Serialize(parts);
                    ContentType = contentTypeString ?? "multipart/form-data";
                }
                else if (request.Content is StringContent stringContent)
                {
                    Content = contentTypeString?.StartsWith("image/") == true ? Convert.ToBase64String(ReadContentAsByteArray(stringContent)) : ReadContentAsString(stringContent);
                    ContentType = contentTypeString ?? "text/plain";
                }
                else if (request.Content is ByteArrayContent byteContent)
                {
                    byte[] bytes = ReadContentAsByteArray(byteContent);
                    Content = Convert.ToBase64String(bytes);
                    ContentType = contentTypeString?.StartsWith("image/") == true ? contentTypeString : "application/octet-stream";
                }
                else
                {
                    if (contentTypeString?.StartsWith("image/") == true || contentTypeString?.StartsWith("application/octet-stream") == true)
                        Content = Convert.ToBase64String(ReadContentAsByteArray(request.Content!));
                    else
                        Content = ReadContentAsString(request.Content!);
                    ContentType = contentTypeString ?? "text/plain";
                }
            }
        }

        public HttpRequestMessage ToHttpRequestMessage()
        {
            Uri? requestUri;

            if (!string.IsNullOrWhiteSpace(BaseAddress))
            {
                if (!uriCreator.TryCreate(BaseAddress!, out var baseResult))
                {
                    throw new UriFormatException(BuildUriErrorMessage(nameof(BaseAddress), BaseAddress!, baseResult));
                }

                var parsedBaseUri = baseResult.ParsedUri!;

                if (uriCreator.TryCreate(RequestUri, out var absoluteResult))
                {
                    requestUri = absoluteResult.ParsedUri!;
                }
                else
                {
                    // Attempt to resolve relative path against base URI
                    if (!Uri.TryCreate(RequestUri, UriKind.Relative, out var relativeUri))
                    {
                        throw new UriFormatException(BuildRelativeUriErrorMessage(RequestUri, absoluteResult));
                    }
                    requestUri = new Uri(parsedBaseUri, relativeUri);
                }
            }
            else
            {
                if (!uriCreator.TryCreate(RequestUri, out var result))
                {
                    throw new UriFormatException(BuildUriErrorMessage(nameof(RequestUri), RequestUri, result));
                }
                requestUri = result.ParsedUri!;
            }

            var request = new HttpRequestMessage
            {
                Method = new HttpMethod(Method),
                RequestUri = requestUri,
            };
            if (httpVersion != null)
                request.Version = httpVersion;

            foreach (var kvp in Headers)
            {
                request.Headers.TryAddWithoutValidation(kvp.Key, kvp.Value);
            }
            if (Options != null)
            {
                IDictionary<string, object?> optionsDict = request.Options;

                foreach (var kvp in Options)
                {
                    optionsDict[kvp.Key] = kvp.Value;
                }
            }

            if (Content != null)
            {
                HttpContent? content = null;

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
                               .Select(kv => new KeyValuePair<string, string>(System.Net.WebUtility.UrlDecode(kv[0]), kv.Length > 1 ? System.Net.WebUtility.UrlDecode(kv[1]) : string.Empty))
                    );
                }
                else if (ContentType?.StartsWith("multipart/form-data") == true)
                {
                    var multipart = new MultipartFormDataContent();
                    var parts = JsonSerializer.Deserialize<List<MultipartPart>>(Content);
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
                            System.Text.Encoding.UTF8,
                            ContentType.Split(';')[0]
                        );
                    }
                    else
                    {
                        content = new StringContent(Content, System.Text.Encoding.UTF8);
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
                        if (header.Key == "Content-Type" && content.Headers.ContentType != null)
                            continue;
                        content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                }

                request.Content = content;
            }

            return request;
        }

        /// <summary>
        /// Produces a human-friendly error message for absolute URI creation failures.
        /// </summary>
        private static string BuildUriErrorMessage(string name, string url, UriCreationResult result)
        {
            var reasons = string.Join("; ", result.Diagnostics.Select(d => d.Index.HasValue ? $"{d.Message} (index {d.Index})" : d.Message));
            return $"{name} is not a valid absolute URI: '{url}'. {reasons}";
        }

        /// <summary>
        /// Produces an error message when both absolute and relative attempts failed.
        /// </summary>
        private static string BuildRelativeUriErrorMessage(string url, UriCreationResult absoluteAttempt)
        {
            var reasons = string.Join("; ", absoluteAttempt.Diagnostics.Select(d => d.Index.HasValue ? $"{d.Message} (index {d.Index})" : d.Message));
            return $"RequestUri is neither a valid absolute nor relative URI: '{url}'. " + reasons;
        }
    }
}
