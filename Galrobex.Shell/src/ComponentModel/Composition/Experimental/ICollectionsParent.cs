/*
 * A child that holds collections of its own, so a host hierarchy records their items as well.
 */
using System.Collections;

namespace Galrobex.Shell.ComponentModel.Composition.Experimental;

public interface ICollectionsParent
{
    IEnumerable Collections { get; }
}
