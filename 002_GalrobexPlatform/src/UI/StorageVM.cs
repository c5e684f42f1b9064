/*
 * The space's file storage panel.
 */
using Galrobex.Platform.Localizability;

namespace Galrobex.Platform.UI;

public class StorageVM : VMBase
{
	public StorageVM() : base(() => ClientResources.Storage_StorageView_Title)
	{
	}
}
