/*
 * Wraps the content built for a URL request. A null sequence is rejected at construction, and
 * every GetContents call returns that same sequence.
 */
using System.Text.Json.Serialization;
using Galrobex.Inferencing.ConversationModel;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins.ImageAnalysis;

public class IncludeImageByUrlResponse : IContentProvider
{
    private readonly IEnumerable<Content> contents;

    public IncludeImageByUrlResponse(IEnumerable<Content> contents)
    {
        this.contents = contents ?? throw new ArgumentNullException(nameof(contents));
    }

    public IEnumerable<Content> GetContents()
    {
        return contents;
    }
}
