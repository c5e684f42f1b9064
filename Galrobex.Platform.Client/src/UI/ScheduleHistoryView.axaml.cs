/*
 * Loads the history view's markup, attaches a ScheduleHistoryVM, and at design time gives the
 * previewer populated sample data.
 */
using Avalonia.Controls;
using Galrobex.Shell;

namespace Galrobex.Platform.UI;

public partial class ScheduleHistoryView : UserControl
{
  public ScheduleHistoryView()
  {
    InitializeComponent();
    new ViewModelAttacher().Attach<ScheduleHistoryVM>(this);

      if (UIEnvironment.DesignTime)
      {
          // This runs after Attach, so in the designer the populated sample model is the one left
          // in DataContext.
          DataContext = ScheduleHistoryVM.DesignTime.CreatePopulated();
      }
  }
}
