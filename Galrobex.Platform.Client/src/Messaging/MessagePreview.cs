/*
 * Wraps a payload so any listener can mark it cancelled; cancelling cannot be undone.
 */
namespace Galrobex.Platform.Messaging;

public sealed class MessagePreview<T>
{
    public MessagePreview(T payload) => Payload = payload;

    public T Payload { get; }

    public bool Cancelled { get; private set; } = false;

    public void Cancel() => Cancelled = true;
}
