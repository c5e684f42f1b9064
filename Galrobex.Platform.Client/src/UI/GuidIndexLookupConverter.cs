/*
 * Multi-binding converter that takes an index of user organization messages and an organization id
 * and returns the organization's name. It returns the unset value when fewer than two values
 * arrive, either value has the wrong type, or the id is not in the index.
 */
using Avalonia.Data.Converters;

using Galrobex.Platform.Collections;
using Galrobex.Platform.OrganizationModel.CollectionMessages;

using System;
using System.Collections.Generic;
using System.Globalization;

namespace Galrobex.Platform.UI;

public sealed class GuidIndexLookupConverter : IMultiValueConverter
{
	public object Convert(IList<object> values, Type targetType, object parameter, CultureInfo culture)
	{
		if (values.Count < 2)
		{
			return Avalonia.AvaloniaProperty.UnsetValue;
		}

		// The first binding value must be the index and the second the Guid; swapping them yields
		// unset.
		if (values[0] is not ReadOnlyFastLookupIndex<Guid, UserOrganizationMessage> index || values[1] is not Guid organizationId)
		{
			return Avalonia.AvaloniaProperty.UnsetValue;
		}

		if (index.TryGetItem(organizationId, out var item))
		{
			return item.Organization.Name;
		}

		return Avalonia.AvaloniaProperty.UnsetValue;
	}
}
