/*
 * Untyped grouping: one category object with its items as a non-generic sequence.
 */
using System.Collections;

namespace Galrobex.Platform.UI;

public interface ICollectionGrouping
{
    object CategoryObject { get; }
    IEnumerable ItemObjects { get; }
}
