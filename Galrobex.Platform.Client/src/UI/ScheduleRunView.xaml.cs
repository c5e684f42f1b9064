/*
 * Loads the run view's markup, attaches a ScheduleRunVM, and in the designer binds a sample
 * history run.
 */
using Avalonia.Controls;
using Galrobex.Shell;

namespace Galrobex.Platform.UI;

public partial class ScheduleRunView : UserControl
{
    public ScheduleRunView()
    {
        InitializeComponent();
        new ViewModelAttacher().Attach<ScheduleRunVM>(this);

        // First() throws if the design-time sample history is empty.
        if (UIEnvironment.DesignTime)
            DataContext = new ScheduleRunVM(new(ScheduleHistoryVM.DesignTime.GetHistoryItems().First()));
    }
}
