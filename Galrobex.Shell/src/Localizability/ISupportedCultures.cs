/*
 * The set of UI culture names that the application offers.
 */
using Calcium.InversionOfControl;
using Galrobex.Shell.Localizability.Implementation;

namespace Galrobex.Shell.Localizability;

[DefaultType(typeof(SupportedCultures), Singleton = true)]
public interface ISupportedCultures
{
    IReadOnlySet<string> GetCultureNames();

    void AddSupportedCultures(IList<string> cultureNames);

    void Clear();
}
