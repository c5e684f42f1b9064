/*
 * Builds a command that copies a value's text to the clipboard under a fixed content description
 * and then shows an informational toast; the services are resolved on every execution.
 */
using System;
using Calcium;
using Calcium.Services;
using Calcium.UIModel.Input;
using Galrobex.Shell.DialogModel.ToastModel;
using Galrobex.Shell.Localizability.LocalizedResources;

namespace Galrobex.Shell.UI;

public class CopyToClipboardCommandFactory
{
	private readonly string contentDescription;
	private ActionCommand command;

	public CopyToClipboardCommandFactory(string contentDescription)
	{
		this.contentDescription = contentDescription ?? throw new ArgumentNullException(nameof(contentDescription));
	}

	/// <summary>
	/// Created on first access and reused afterwards.
	/// </summary>
	public ActionCommand CopyToClipboardCommand => command ??= new ActionCommand(CopyToClipboard);

	private void CopyToClipboard(object arg)
	{
		string text = (arg as string) ?? arg?.ToString();

		// Null, empty and whitespace-only text are ignored, so nothing is copied and no toast
		// appears.
		if (string.IsNullOrWhiteSpace(text))
		{
			return;
		}

		Dependency.Resolve<IClipboardService>()
			.CopyToClipboard(text, contentDescription);

		// The toast task is not awaited, so the method returns before the toast completes.
		Dependency.Resolve<IDialogService>()
			.ShowToastAsync(ToastType.Info,
				ShellResources.Clipboard_ItemCopiedToClipboard)
			.NoSync();
	}
}
