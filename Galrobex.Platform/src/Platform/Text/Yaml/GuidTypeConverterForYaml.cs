/*
 * Lets YamlDotNet read and write Guid and nullable Guid values as scalars, written double-quoted
 * in the default hyphenated form and parsed back with Guid.Parse.
 */
using YamlDotNet.Core;
using YamlDotNet.Core.Events;
using YamlDotNet.Serialization;

namespace Galrobex.Platform.Text.Yaml;

public class GuidTypeConverterForYaml : IYamlTypeConverter
{
    public bool Accepts(Type type)
        => type == typeof(Guid) || type == typeof(Guid?);

    /// <summary>
    /// Throws if the scalar text is not a valid Guid.
    /// </summary>
    public object ReadYaml(IParser parser, Type type, ObjectDeserializer rootDeserializer)
        => Guid.Parse(parser.Consume<Scalar>().Value);

    public void WriteYaml(IEmitter emitter, object? value, Type type, ObjectSerializer serializer)
    {
        var guid = (Guid) value!;
        emitter.Emit(new Scalar(AnchorName.Empty, TagName.Empty, guid.ToString(), ScalarStyle.DoubleQuoted, true, false));
    }
}
