/*
 * Resolves one provider's API description plus the user's settings into a request plan, then wires
 * that plan into an HTTP completion client. BuildPlan keeps at most one child from each OneOf
 * group. It sends every remaining option, by kind, into headers, JSON body additions, query
 * parameters or path substitutions, with URL-bound values keyed by the owning UrlOption's
 * PublicId. After all options are seen, it fills path placeholders, appends sorted query strings
 * and takes the first declared UrlOption as the base URL. CreateClient builds the plan once and
 * captures it in delegates that run for every request and response.
 */
using System.Text.Json.Nodes;
using Calcium;
using Calcium.Logging;
using Galrobex.Inferencing.ConversationModel;

namespace Galrobex.Platform.Inferencing.CompletionModel;

/// <summary>Resolved request plan for a Provider + API shape.</summary>
internal record CompletionClientPlan(
        string BaseUrl,
        IReadOnlyDictionary<string, string> Headers,
        IReadOnlyDictionary<string, JsonNode> AdditionalProperties
);

/// <summary>Constructs <see cref="HttpCompletionClient{THeaders}"/> instances per request based on a
/// resolved <see cref="ProviderDescriptor"/> and <see cref="ApiFormatId"/>.</summary>
internal class CompletionClientFactory
{
    /// <summary>
    /// Both mapping sets are looked up with the captured ApiFormatId on each call, so one factory
    /// serves every format.
    /// </summary>
    private readonly ICompletionContentMappings contentMappings;
    private readonly IResponseFormatMappings responseMappings;
    private readonly ILog log;

    /// <summary>Constructs a new instance of the <see cref="CompletionClientFactory"/> class.</summary>
    internal CompletionClientFactory(ICompletionContentMappings contentMappings, IResponseFormatMappings responseMappings, ILog log)
    {
        this.contentMappings = AssertArg.IsNotNull(contentMappings, nameof(contentMappings));
        this.responseMappings = AssertArg.IsNotNull(responseMappings, nameof(responseMappings));
        this.log = AssertArg.IsNotNull(log, nameof(log));
    }

    /// <summary>Constructs a <see cref="ICompletionClient"/> based on the provided conversation and editor settings.</summary>
    internal ICompletionClient CreateClient(ProviderDescriptor descriptor, ApiFormatId apiFormatId, IReadOnlyDictionary<Guid, object> settings)
    {
        // Settings are read only here, so an invalid or missing setting throws before any client
        // exists.
        var plan = BuildPlan(descriptor, apiFormatId, settings);
        var headersContributor = new DictionaryHeadersContributor(plan.Headers);
        var responseConverter = new DelegatedResponseConverter(llmRawResponse => responseMappings.GetResponseForFormat(apiFormatId, llmRawResponse));
        // Runs once per SendRequestAsync call with the plan captured above, so the same JsonNode
        // instances are assigned into every request's content.
        var contentFactory = new DelegatedContentFactory((messages, completionSettings) => {
            var content = contentMappings.GetContentForFormat(apiFormatId, messages, completionSettings);
            // Merge plan-supplied JSON additions on top of whatever the mapping pre-populated.
            foreach (var (key, node) in plan.AdditionalProperties) content.AdditionalProperties[key] = node;
            return content;
        });
        // No log is passed, so the client resolves its IScopedLog through Dependency when it is
        // constructed.
        return new HttpCompletionClient<DictionaryHeadersContributor>(plan.BaseUrl, headersContributor, contentFactory, responseConverter);
    }

    /// <summary>Builds a <see cref="CompletionClientPlan"/> from a resolved <see cref="ProviderDescriptor"/>,
    /// the method-focused API format dimension, and the user's settings dictionary.</summary>
    internal CompletionClientPlan BuildPlan(ProviderDescriptor descriptor, ApiFormatId apiFormatId, IReadOnlyDictionary<Guid, object> settings)
    {
        // A format the provider doesn't declare is reported as ArgumentOutOfRangeException rather
        // than as a setting error.
        if (!descriptor.ApiDescriptors.TryGetValue(apiFormatId, out var apiDescriptor))
            throw new ArgumentOutOfRangeException(nameof(apiFormatId), $"ApiDescriptor not found for ApiFormatId: {apiFormatId}.");

        // Query and path values are grouped by the PublicId of their UrlOption. Headers compare
        // names case-insensitively.
        var bodyAdditions = new Dictionary<string, JsonNode>();
        var queryAccumulator = new Dictionary<Guid, Dictionary<string, string>>();
        var urlDescriptors = new Dictionary<Guid, UrlOption>();
        var pathReplacements = new Dictionary<Guid, List<(PathOption Option, object Value)>>();
        var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        var resolvedUrls = new Dictionary<Guid, string>();
        UrlOption? primaryUrl = null;

        var descriptorLabel = $"ProviderDescriptor: {descriptor.NameLocalized}, ApiFormatId: {apiFormatId}";

        // Walk the API descriptor's options in declaration order. OneOf groups must resolve before
        // flattening; other options are forwarded as-is (with their parent OneOf already filtered
        // when applicable).
        var resolvedOptions = new List<IOptionItem>();
        foreach (var option in apiDescriptor.Options) {
            if (option is OneOfOption oneOf) {
                var picked = false;
                foreach (var child in oneOf.Options) {
                    // A child counts as chosen when its PublicId is a key in settings, even if the
                    // stored value is null; the first such child in declaration order wins, and a
                    // null value then meets the required check in the next loop.
                    if (settings.ContainsKey(child.PublicId)) {
                        resolvedOptions.Add(child);
                        picked = true;
                        break;
                    }
                }
                // With no chosen child, a required group becomes a setting error, an empty
                // optional group a descriptor error, and any other group is dropped with only a
                // debug message.
                if (!picked) {
                    if (oneOf.Required) throw new ModelSettingException("OneOf missing required option. " + oneOf.OptionName, oneOf.OptionName, null);
                    if (oneOf.Options.FirstOrDefault() == null) throw new InvalidOperationException("Empty OneOf encountered. " + descriptorLabel);
                    else if (log.DebugEnabled) log.Debug("OneOf option with value not found. " + descriptorLabel);
                }
            }
            else {
                resolvedOptions.Add(option);
            }
        }

        // Walk the API descriptor's options in declaration order. OneOfOption branches with no
        // value (and not required) are skipped — only the matched alternative ever gets processed.
        foreach (var item in resolvedOptions) {
            // Only top-level non-OneOf options and picked children were added, so a OneOf here can
            // only be a picked child that is itself a OneOf.
            if (item is OneOfOption) throw new InvalidOperationException("A OneOfOption still exists and has not been filtered. " + descriptorLabel);
            if (item is not ProviderOption option) continue;

            // Universal: resolve URL template entries into urlDescriptors + initial resolvedUrls.
            if (option is UrlOption urlOption) {
                urlDescriptors[option.PublicId] = urlOption;
                // The template's Format is the default. A non-null setting, converted with the
                // invariant culture, replaces it unless blank; a blank override throws only for
                // required URLs, and a null or absent setting keeps the default even when
                // required.
                var resolved = urlOption.Format;
                if (settings.TryGetValue(urlOption.PublicId, out var urlOverride) && urlOverride is not null) {
                    var overrideStr = Convert.ToString(urlOverride, System.Globalization.CultureInfo.InvariantCulture);
                    if (!string.IsNullOrWhiteSpace(overrideStr)) resolved = overrideStr;
                    else if (urlOption.Presence == OptionPresence.Required) throw new ModelSettingException("Required UrlOption is empty.", urlOption.OptionName, urlOption.PublicId);
                }
                resolvedUrls[urlOption.PublicId] = resolved;
                // Only the first UrlOption in declaration order becomes BaseUrl.
                primaryUrl ??= urlOption;
                continue;
            }

            // From here on, an absent key and a null value mean the same: required options throw,
            // others contribute nothing.
            if (!settings.TryGetValue(option.PublicId, out var value) || value is null) {
                if (option.Presence == OptionPresence.Required) {
                    throw new ModelSettingException("Required setting is not present. ", option.OptionName, option.PublicId);
                }
                continue;
            }

            switch (item) {
                case HeaderOption h: {
                    // The dictionary ignores case, so 'api-key' after 'Api-Key' throws instead of
                    // overwriting.
                    if (headers.ContainsKey(h.HeaderName)) throw new InvalidOperationException($"Header key already present: '{h.HeaderName}' {descriptorLabel}.");
                    // FormatArg0 is a composite format whose {0} receives the value, e.g. 'Bearer
                    // {0}' with 'abc' gives 'Bearer abc'; the required check applies to this
                    // formatted text.
                    var headerValue = string.Format(h.FormatArg0, value);
                    if (h.Presence == OptionPresence.Required && string.IsNullOrWhiteSpace(headerValue))
                        throw new ModelSettingException("Required header '" + h.HeaderName + "' is empty.", h.OptionName, h.PublicId);
                    headers.Add(h.HeaderName, headerValue);
                    break;
                }

                case BodyOption b: {
                    // A later option with the same JsonName replaces the earlier node.
                    JsonNode node = JsonOptionBuilder.ToJsonNode(b.ProviderOptionTypeId, value);
                    bodyAdditions[b.JsonName] = node;
                    break;
                }

                case QueryOption q:
                    // A bag is created on first use per UrlOption id; a repeated QueryKey keeps
                    // the last value.
                    if (!queryAccumulator.TryGetValue(q.UrlOptionPublicId, out var bag)) {
                        bag = new Dictionary<string, string>();
                        queryAccumulator[q.UrlOptionPublicId] = bag;
                    }
                    var queryValue = string.Format(q.ValueFormatArg0, value);
                    bag[q.QueryKey] = queryValue;
                    break;

                case PathOption p:
                    if (!pathReplacements.TryGetValue(p.UrlOptionPublicId, out var path)) {
                        path = [];
                        pathReplacements[p.UrlOptionPublicId] = path;
                    }
                    // Substitution waits until every option is seen, so a path option may precede
                    // the UrlOption it targets.
                    path.Add((p, value));
                    break;
            }
        }

        // UrlOption must have been declared (OptionPublicId + Format on the first appearance).
        if (primaryUrl is null) {
            throw new InvalidOperationException("No UrlOption found. " + descriptorLabel);
        }

        // Substitute path replacements into each UrlOption's template.
        foreach (var (urlPublicId, pathOptions) in pathReplacements) {
            // Substitution runs on the already resolved URL, so placeholders may also come from a
            // user override.
            if (!urlDescriptors.TryGetValue(urlPublicId, out _)) {
                throw new InvalidOperationException($"PathOption references non-existent UrlOption: {urlPublicId}. {descriptorLabel}");
            }
            var template = resolvedUrls[urlPublicId];
            var substituted = ReplacePlaceholders(template, pathOptions);
            resolvedUrls[urlPublicId] = substituted;
        }

        // Construct url-specific query strings for URLs.
        foreach (var (urlPublicId, queryParameters) in queryAccumulator) {
            // Keys are sorted ordinally and both sides percent-encoded, so {b:'2', a:'c d'} gives
            // 'a=c%20d&b=2'. The indexer below needs the id of a declared UrlOption.
            var qs = string.Join("&", queryParameters
                    .OrderBy(kvp => kvp.Key, StringComparer.Ordinal)
                    .Select(kvp =>
                            Uri.EscapeDataString(kvp.Key) + "=" + Uri.EscapeDataString(kvp.Value)));
            // A '?' already present, from template, override or path value, switches the joiner,
            // so 'x?v=1' becomes 'x?v=1&a=c%20d&b=2'.
            var separator = resolvedUrls[urlPublicId].Contains('?') ? "&" : "?";
            resolvedUrls[urlPublicId] += separator + qs;
        }

        return new CompletionClientPlan(
                BaseUrl: resolvedUrls[primaryUrl.PublicId],
                Headers: headers,
                AdditionalProperties: bodyAdditions);
    }

    /// <summary>Substitutes placeholders in the given template with resolved path option values.</summary>
    private string ReplacePlaceholders(string template, IEnumerable<(PathOption option, object? value)> options)
    {
        // Placeholders match OptionName with exact case; a later option with the same name
        // replaces the earlier value.
        var resolvedPathOptions = new Dictionary<string, string>(StringComparer.Ordinal);

        foreach (var (opt, valueObj) in options) {
            if (valueObj is null) {
                throw new InvalidOperationException($"No replacement provided for path option '{opt.OptionName}'.");
            }
            var value = Convert.ToString(valueObj, System.Globalization.CultureInfo.InvariantCulture);
            if (string.IsNullOrWhiteSpace(value)) {
                throw new InvalidOperationException($"No replacement provided for path option '{opt.OptionName}'.");
            }
            // Trimming keeps a template like '{endpoint}/chat' from gaining a double slash.
            if (Uri.TryCreate(value, UriKind.Absolute, out _)) { // full URL values are inserted unescaped, without a trailing slash.
                resolvedPathOptions[opt.OptionName] = value.TrimEnd('/');
            } else {
                // Other values are encoded to stay within one segment: 'my model' becomes
                // 'my%20model' and 'a/b' becomes 'a%2Fb'.
                resolvedPathOptions[opt.OptionName] = Uri.EscapeDataString(value);
            }                                                                                         // note: escaping only inserted values; never the template itself.
        }

        // One left-to-right scan copies text outside braces and replaces each '{name}', e.g.
        // '{base}/m/{id}' with base 'v1' and id 'x y' yields 'v1/m/x%20y'.
        var sb = new System.Text.StringBuilder(template.Length + 32);
        for (var i = 0; i < template.Length; i++) {
            var c = template[i];
            if (c == '{') {
                // The key runs to the next '}', so '{a{b}' looks up 'a{b'; values no placeholder
                // names are ignored.
                var close = template.IndexOf('}', i + 1);
                if (close < 0) throw new FormatException("Unmatched '{' in template.");
                var key = template.Substring(i + 1, close - i - 1);
                if (!resolvedPathOptions.TryGetValue(key, out var repl)) {
                    throw new InvalidOperationException($"No replacement provided for path option '{key}'.");
                }
                sb.Append(repl);
                i = close;
            } else if (c == '}') {
                throw new FormatException("Unmatched '}' in template.");
            } else {
                sb.Append(c);
            }
        }

        return sb.ToString();
    }
}
