/*
 * Converts protobuf-annotated objects to and from byte arrays, taking temporary streams from one
 * shared RecyclableMemoryStream pool to limit buffer allocations. Serialization copies only the
 * written prefix of the pooled buffer, because that buffer is usually larger than the message. The
 * ReadOnlyMemory overload uses no stream and deserializes directly from the supplied bytes.
 */
using ProtoBuf;

using ProtoBuf.Meta;

using Microsoft.IO;

namespace Galrobex.Platform.Data;

/// <summary>
/// A class that serializes and deserializes protobuf objects.
/// </summary>
public class ProtobufSerializer
{
  #region Fields

  /// <summary>
  /// For every object to serialize, this is better to use shared resources.
  /// </summary>
  private static readonly RecyclableMemoryStreamManager recyclableStreamManager = new();

  #endregion

  /// <summary>
  /// Serializes a protobuf message.
  /// </summary>
  /// <typeparam name="T">The message to serialize.</typeparam>
  /// <returns>The serialized messages.</returns>
  public byte[] Serialize<T>(T message) where T : class
  {
    using var memoryStream = ProtobufSerializer.recyclableStreamManager.GetStream();
    Serializer.Serialize(memoryStream, message);
    // GetBuffer returns the whole pooled buffer, so slicing up to Position drops the unused tail;
    // a 37-byte message in a larger block yields exactly 37 bytes, copied before disposal returns
    // the stream to the pool.
    return memoryStream.GetBuffer()[..(int)memoryStream.Position];
  }

  /// <summary>
  /// Deserializes a protobuf message
  /// </summary>
  /// <typeparam name="T">The type of the message to deserialize.</typeparam>
  /// <param name="messageBytes">The message bytes.</param>
  /// <returns>The deserialized message.</returns>
  public T Deserialize<T>(byte[] messageBytes) where T : class
  {
    using var memoryStream = ProtobufSerializer.recyclableStreamManager.GetStream(messageBytes);
    return Serializer.Deserialize<T>(memoryStream);
  }

  /// <summary>
  /// Deserializes a protobuf message. Usually used in the generic context.
  /// Note: can only be applied on <see cref="RuntimeTypeModel.Default"/>.
  /// </summary>
  /// <typeparam name="T">The type of the message to deserialize.</typeparam>
  /// <param name="messageBytes">The message bytes.</param>
  /// <returns>The deserialized message.</returns>
  public T Deserialize<T>(ReadOnlyMemory<byte> messageBytes) where T : class
  {
    // The type is resolved through the non-generic API, so the cast fails at run time if the
    // returned object is not a T.
    var result = Serializer.NonGeneric.Deserialize(typeof(T), messageBytes);
    return (T)result;
  }

  /// <summary>
  /// Deserializes a protobuf message whose type is only known at run time.
  /// </summary>
  /// <param name="messageBytes">The message bytes.</param>
  /// <param name="type">The type of the message to deserialize.</param>
  /// <returns>The deserialized message.</returns>
  public object? Deserialize(byte[] messageBytes, Type type)
  {
    using var memoryStream = ProtobufSerializer.recyclableStreamManager.GetStream(messageBytes);
    return Serializer.NonGeneric.Deserialize(type, memoryStream);
  }
}
