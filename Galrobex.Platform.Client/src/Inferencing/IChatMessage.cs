/*
 * A message shown in a chat, whoever wrote it, and the kind of a system message.
 */
namespace Galrobex.Platform.Inferencing;

public interface IChatMessage
{
}

/// <summary>
/// The client reads no particular kind; it shows every system message the same way.
/// </summary>
public enum SystemMessageType
{
}
