/*
 * Code-behind for the developer tools view. It attaches a ProductEngineerVM and, in the designer,
 * sets a default one as the DataContext.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Galrobex.Shell;

namespace Galrobex.Platform.UI;

public partial class ProductEngineerView : UserControl
{
	public ProductEngineerView()
	{
		InitializeComponent();
		new ViewModelAttacher().Attach<ProductEngineerVM>(this);
		if (UIEnvironment.DesignTime) { DataContext = new ProductEngineerVM(); }
	}

	/// <summary>
	/// Null whenever DataContext is not a ProductEngineerVM.
	/// </summary>
	public ProductEngineerVM VM => DataContext as ProductEngineerVM;
}
