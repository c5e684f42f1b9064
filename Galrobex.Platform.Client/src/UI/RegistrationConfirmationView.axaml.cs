/*
 * Code-behind only loads the markup that hosts the fields view and the back link.
 */
using Avalonia.Controls;
namespace Galrobex.Platform.UI;

public partial class RegistrationConfirmationView : UserControl
{
	#region Constructor

	/// <summary> Constructor. </summary>
	public RegistrationConfirmationView()
	{
		InitializeComponent();
	}

	#endregion
}
