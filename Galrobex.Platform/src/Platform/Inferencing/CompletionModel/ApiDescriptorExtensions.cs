/*
 * Flattens a tree of option items into the distinct ProviderOption leaves it contains, in
 * depth-first, first-seen order.
 */
using Calcium;
using Galrobex.ComponentModel;
using Galrobex.Platform.ComponentModel;
using System.Text.Json.Serialization;

namespace Galrobex.Platform.Inferencing.CompletionModel;

static class ApiDescriptorExtensions
{
	internal static IList<ProviderOption> GetFlattenedOptions(this IEnumerable<IOptionItem> options)
	{
		if (options == null) throw new ArgumentNullException(nameof(options));

		var results = new List<ProviderOption>();
		var added = new HashSet<ProviderOption>();
		// Tracks every item entered, so a node reached twice, or a cycle of OneOfOption lists, is
		// walked only once.
		var visited = new HashSet<IOptionItem>();

		Recurse(options);

		void Recurse(IEnumerable<IOptionItem> items)
		{
			foreach (IOptionItem item in items)
			{
				if (!visited.Add(item))
				{
					continue; // already processed
				}

				switch (item)
				{
					case ProviderOption leaf:
						if (added.Add(leaf)) // only add if not already added
						{
							results.Add(leaf);
						}
						break;

					// Example: [A, OneOf{B, A, OneOf{C}}] yields [A, B, C], because the visited
					// check skips the repeated A.
					case OneOfOption one when one.Options != null:
						Recurse(one.Options);
						break;

					default:
						// ignore other IOptionItem implementations or null Options
						break;
				}
			}
		}

		return results;
	}
}
