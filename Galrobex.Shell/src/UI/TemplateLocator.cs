/*
 * Picks a data template by the data's runtime type name, looked up in a dictionary filled from
 * markup.
 */
using System;
using System.Collections.Generic;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Templates;
using Avalonia.Metadata;

namespace Galrobex.Shell.UI;

public class TemplateLocator : IDataTemplate, ITemplate<object, Control>
{
	/// <summary>
	/// Keys are simple type names without a namespace, so two types with the same name in different
	/// namespaces map to the same template.
	/// </summary>
	[Content]
	public Dictionary<string, IDataTemplate> AvailableTemplates { get; } = new Dictionary<string, IDataTemplate>();

	public Control? Build(object? param)
	{
		Type? paramType = param?.GetType();
		if (paramType == null)
		{
			throw new ArgumentException("Expected non-null param");
		}
		string? name = (paramType).Name ?? throw new ArgumentException("Unable to get the template name.");
		var template = (ITemplate<object, Control>?)AvailableTemplates[name] ?? throw new ArgumentException("Template not in collection: " + name);

		return template.Build(param);
	}

	/// <summary>
	/// Null data never matches, and a derived type matches only if its own name is listed.
	/// </summary>
	public bool Match(object? data)
	{
		if (data == null)
		{
			return false;
		}

		var name = (data.GetType()).Name.ToString();
		return !string.IsNullOrEmpty(name) && AvailableTemplates.ContainsKey(name);
	}
}
