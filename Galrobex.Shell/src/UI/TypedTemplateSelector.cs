/*
 * Selects a template by the data's exact runtime type and keeps each built control, so presenting
 * the same view model again returns the same control instance instead of rebuilding its view.
 */
using System;
using System.Collections.Generic;
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using Avalonia.Metadata;

namespace Galrobex.Shell.UI;

/// <summary>
/// Chooses an Avalonia DataTemplate by matching the runtime type of the data object.
/// Equivalent to WPF DataTemplate.DataType semantics.
/// </summary>
public class TypedTemplateSelector : IDataTemplate, ITemplate<object, Control>
{
	// DataType -> DataTemplate
	[Content]
	public Dictionary<Type, IDataTemplate> AvailableTemplates { get; } = new();

	// Built controls are cached per view model instance,
	// so the same instance is presented with the same control.
	// Use RemoveCachedControl to clear an entry.
	private readonly Dictionary<object, Control> cache = new();

	public bool RemoveCachedControl(object viewModel)
	{
		return cache.Remove(viewModel);
	}

	/// <summary>
	/// Lookup uses the view model's Equals and GetHashCode, so equal view models share one control.
	/// Cached controls stay until removed, even if the template dictionary changes.
	/// </summary>
	Control ITemplate<object, Control>.Build(object param)
	{
		if (param is null)
		{
			return null;
		}

		// cache hit
		if (cache.TryGetValue(param, out var control))
		{
			return control;
		}

		// Exact type match only (WPF-style behaviour).
		Type valueType = param.GetType();
		if (!AvailableTemplates.TryGetValue(valueType, out var template))
		{
			return null;
		}

		Control? built = template.Build(param);
		// A null result is not cached, so the template is tried again next time.
		if (built is not null)
		{
			cache[param] = built;
		}

		return built;
	}

	public bool Match(object? data)
	{
		if (data is null)
		{
			return false;
		}

		Type t = data.GetType();
		return AvailableTemplates.ContainsKey(t);
	}
}
