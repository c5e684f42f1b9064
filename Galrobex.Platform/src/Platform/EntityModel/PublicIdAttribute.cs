/*
 * Tags a field with a Guid parsed from the given string; malformed text throws FormatException.
 */
using System;

namespace Galrobex.Platform.EntityModel;

[AttributeUsage(AttributeTargets.Field)]
public class PublicIdAttribute : Attribute
{
    public Guid Value { get; }

    public PublicIdAttribute(string guid)
    {
        Value = Guid.Parse(guid);
    }
}
