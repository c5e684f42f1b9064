/*
 * Wraps the content built for a path request. A null sequence is rejected in the constructor, and
 * GetContents returns that same sequence instance on every call.
 */
using System.Text.Json.Serialization;
using Galrobex.Inferencing.ConversationModel;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins.ImageAnalysis;

public class IncludeImageByPathResponse : IContentProvider
{
    private readonly IEnumerable<Content> contents;

    public IncludeImageByPathResponse(IEnumerable<Content> contents)
    {
        this.contents = contents ?? throw new ArgumentNullException(nameof(contents));
    }

    public IEnumerable<Content> GetContents()
    {
        return contents;
    }
}
