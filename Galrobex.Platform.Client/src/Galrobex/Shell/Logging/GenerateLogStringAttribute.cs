using System;

namespace Galrobex.Shell.Logging;

/// <summary>Marks a class or struct for compile-time log string generation.</summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
public sealed class GenerateLogStringAttribute : Attribute
{
}
