/*
 * Holds the editable state of a tool the workflow lists but no workspace tool matches; it starts
 * enabled with the workflow's presence and records any change in Dirty for Save to pick up.
 */
using Galrobex.Platform.OperationsModel.RpcOperationsService;
using Galrobex.Platform.Tooling.CollectionMessages;

namespace Galrobex.Platform.UI;

public class OfflineToolVM : VMBase
{
	private readonly string toolName;
	private ToolPresence toolPresence;
	private bool dirty;
	private bool enabled = true;

	public OfflineToolVM(ToolForActivityMessage toolForActivityMessage)
	{
		toolName = toolForActivityMessage.ToolName;
		toolPresence = toolForActivityMessage.ToolPresence;
	}

	protected override void OnPropertyChanged(string propertyName = "")
	{
		base.OnPropertyChanged(propertyName);

		// Any change other than Dirty's own marks the tool dirty; excluding Dirty lets Dirty =
		// false clear the flag without it being set again at once.
		if (propertyName != nameof(Dirty))
		{
			dirty = true;
		}
	}

	public string ToolName => toolName;

	public ToolPresence ToolPresence
	{
		get => toolPresence;
		set => Set(ref toolPresence, value);
	}

	public bool Enabled
	{
		get => enabled;
		set => Set(ref enabled, value);
	}

	public bool Dirty
	{
		get => dirty;
		set => Set(ref dirty, value);
	}
}
