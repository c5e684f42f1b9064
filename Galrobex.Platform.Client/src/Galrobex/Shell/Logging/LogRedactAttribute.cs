using System;

namespace Galrobex.Shell.Logging;

/// <summary>Value is sensitive and should be masked in generated logs.</summary>
[AttributeUsage(AttributeTargets.Property)]
public sealed class LogRedactAttribute : Attribute
{
}
