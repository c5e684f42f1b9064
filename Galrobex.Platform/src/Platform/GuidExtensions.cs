/*
 * Treats a nullable Guid as empty when it is null or Guid.Empty.
 */
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform;

public static class GuidExtensions
{
    public static bool IsNullOrEmpty([NotNullWhen(returnValue: false)] this Guid? guid)
    {
        return guid == null || guid == Guid.Empty;
    }
}
