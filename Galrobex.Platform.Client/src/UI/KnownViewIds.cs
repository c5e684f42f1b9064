/*
 * Holds fixed view identifiers; the settings view uses a constant GUID.
 */
using System;

namespace Galrobex.Platform.UI;
internal class KnownViewIds
{
    public static Guid SettingsViewId { get; } = new Guid("68FFD25A-E63F-4B7E-9780-46FFF7AF291C");
}
