/*
 * Produces a deep copy by running an object through the default protobuf type model, so only the
 * members that this model serializes are carried over.
 */
using ProtoBuf.Meta;

namespace Galrobex.Platform.Data.ProtobufTools;

/// <summary>
/// Deep clones object implementing the ProtoBuf serialization model.
/// </summary>
public class Cloner
{
  /// <summary>
  /// Clones an object that implements the ProtoBuf serialization attributes.
  /// </summary>
  /// <typeparam name="T">The type of the clone.</typeparam>
  /// <param name="input">The object to clone.</param>
  /// <returns>The clone.</returns>
  public T Clone<T>(T input)
  {
    return RuntimeTypeModel.Default.DeepClone(input);
  }
}
