/*
 * Turns a path string into localized text by handing it, together with the resource resolver, to
 * the path formatter.
 */
using Galrobex.Platform.Localizability.UILanguageModel;
using GalrobexCalcium = Calcium.Dependency;

namespace Galrobex.Platform.Localizability;

/// <summary>
/// Converts Path strings into localized text.
/// Good for multi-lingual applications.
/// </summary>
class ResxPathParserConverter : IConverter
{
	/// <summary>
	/// Both services are resolved on the first Convert and then reused by this instance, so
	/// construction needs no registrations yet.
	/// </summary>
	private readonly Lazy<IResourceResolver> resourceResolver = new(() => GalrobexCalcium.Resolve<IResourceResolver>());
	private readonly Lazy<ResxPathFormatter> pathFormatter = new(() => GalrobexCalcium.Resolve<ResxPathFormatter>());

	public object Convert(object fromValue)
	{
		string value = AssertArg.IsNotNullOrEmpty(fromValue?.ToString(), nameof(fromValue));

		return pathFormatter.Value.GetResource(value, resourceResolver.Value);
	}
}
