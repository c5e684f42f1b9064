/*
 * Holds supported culture names in a sorted set that starts with "en"; adding a name already
 * present leaves the set unchanged.
 */
using System.Collections.Generic;
using Calcium;
using Galrobex.Shell.Localizability;

namespace Galrobex.Shell.Localizability.Implementation;

public class SupportedCultures : ISupportedCultures
{
    private readonly SortedSet<string> cultureNames = new() { "en" };

    public IReadOnlySet<string> GetCultureNames()
    {
        // Returns the set itself, not a copy, so later adds and clears show through to callers
        // holding it.
        return this.cultureNames;
    }

    public void AddSupportedCultures(IList<string> cultureNames)
    {
        AssertArg.IsNotNull(cultureNames, nameof(cultureNames));

        foreach (var cultureName in cultureNames)
        {
            this.cultureNames.Add(cultureName);
        }
    }

    /// <summary>
    /// Removes "en" as well.
    /// </summary>
    public void Clear()
    {
        this.cultureNames.Clear();
    }
}
