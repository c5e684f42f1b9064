/*
 * Marks a collection-changed event for the project's code generation of messenger messages. The
 * events are written by hand, so the mark only records the intent.
 */
using System.Diagnostics;

namespace Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;

[AttributeUsage(AttributeTargets.Class, Inherited = false)]
[Conditional("CODE_GENERATION")]
public sealed class GenerateMessengerMessageAttribute(string name) : Attribute
{
    public string Name { get; } = name;
}
