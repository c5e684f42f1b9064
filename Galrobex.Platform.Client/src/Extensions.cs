/*
 * Guards space and organization identifiers. Each check treats a null identifier and an empty
 * PublicId alike: it breaks into an attached debugger when DeploymentConfig allows it, then throws
 * InvalidOperationException. On success the identifier is returned, so the check can be chained
 * inline.
 */
using System;
using System.Diagnostics;

namespace Galrobex.Platform
{
    public static class SpaceIdentifierExtensions
    {
        public static ISpaceIdentifier ThrowIfNullOrEmpty(this ISpaceIdentifier identifier)
        {
            if (identifier == null || identifier.PublicId == Guid.Empty)
            {
                // Breaks only when a debugger is attached and DebugBreakEnabled is on; otherwise
                // it goes straight to the throw.
                if (Debugger.IsAttached && DeploymentConfig.Instance.DebugBreakEnabled)
                {
                    Debugger.Break();
                }
                throw new InvalidOperationException($"SpaceIdentifier cannot be null.");
            }
            return identifier;
        }
    }

    public static class OrganizationIdentifierExtensions
    {
        public static IOrganizationIdentifier ThrowIfNullOrEmpty(this IOrganizationIdentifier identifier)
        {
            if (identifier == null || identifier.PublicId == Guid.Empty)
            {
                if (Debugger.IsAttached && DeploymentConfig.Instance.DebugBreakEnabled)
                {
                    Debugger.Break();
                }
                throw new InvalidOperationException($"OrganizationIdentifier cannot be null.");
            }
            return identifier;
        }
    }
}
