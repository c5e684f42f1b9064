using System;

namespace Galrobex.Shell.Logging;

/// <summary>Marks a property for inclusion in generated log strings.</summary>
[AttributeUsage(AttributeTargets.Property)]
public sealed class LogRevealAttribute : Attribute
{
}
