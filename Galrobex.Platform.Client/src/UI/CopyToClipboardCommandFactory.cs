/*
 * Creates one command, built lazily, that copies the text of its parameter to the clipboard under
 * the description given at construction and then shows an info toast. Both services are resolved
 * from Dependency on every run.
 */
using Calcium;
using Calcium.UIModel.Input;
using Calcium.Services;
using Galrobex.Platform.Localizability;
using Galrobex.Shell.DialogModel.ToastModel;

namespace Galrobex.Platform.UI;

internal class CopyToClipboardCommandFactory
{
	private readonly string contentDescription;

	private ActionCommand? command;

	public CopyToClipboardCommandFactory( string contentDescription )
	{
		this.contentDescription	= contentDescription ?? throw new ArgumentNullException( nameof( contentDescription ) );
	}
	
	public ActionCommand CopyToClipboardCommand => command ??= new ActionCommand( CopyAccessKey );
	
	private void CopyAccessKey( object? arg )
	{
		var accessKey = arg?.ToString();

		// Null, empty or whitespace text is ignored, so no toast appears either.
		if ( accessKey == null || string.IsNullOrWhiteSpace( accessKey ) )
			return;

		Dependency.Resolve< IClipboardService >().CopyToClipboard( accessKey, contentDescription );

		// The toast task is not awaited, so the command returns without waiting for the toast.
		Dependency.Resolve< IDialogService >().ShowToastAsync( ToastType.Info, ClientResources.Clipboard_ItemCopiedToClipboard ).NoSync();
	}
}
