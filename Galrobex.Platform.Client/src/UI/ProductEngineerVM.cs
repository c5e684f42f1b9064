/*
 * Builds a tool panel view model whose Children gets a log viewer wrapped in a master-detail view
 * model. Outside design time this happens on the first view show; at design time the constructor
 * does it instead. ShowCommand asks the shell to display this same instance by publishing a
 * request through the messenger. Sign-in messages are accepted but change nothing.
 */
using Calcium;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.UIModel.Input;
using Material.Icons;
using Galrobex.Platform.IdentityManagement.Authentication;
using Galrobex.Platform.Localizability;
using Galrobex.Shell;
using Galrobex.Shell.UI;
using Galrobex.Threading;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace Galrobex.Platform.UI;


public partial class ProductEngineerVM : VMBase, IInitializableViewModel, IMessageSubscriber<UserAuthenticationMessage>
{
    /// <summary>
    /// Fixed kind identifier placed in every show request built by Show.
    /// </summary>
    public static readonly Guid ViewModelKindId = Guid.Parse("dfd216e4-5cb3-4cab-a1d1-bc13c53233ce");

	private readonly OneTimeGate shownGate;
	private string dummyString;
    private ObservableCollection<ShellViewModelBase> children;
    private UICommand showCommand;

    public ProductEngineerVM()
    {
        shownGate = new OneTimeGate();
        dummyString = "Foo";
        children = new ObservableCollection<ShellViewModelBase>();
        
		this.Header = new RegionItemHeader(
			() => ClientResources.ProductEngineerView_Title,
			() => MaterialIconKind.ImageFilterTiltShift);

		if (UIEnvironment.DesignTime)
			Populate();
	}

    public void OnViewShown()
	{
		// Populate appends on each call, so whether a repeated show adds another log viewer rests
		// on this gate.
		if (!shownGate.IsOpen())
			return;

        // At design time the constructor has already populated, so returning here keeps the log
        // viewer from being added twice.
        if (UIEnvironment.DesignTime)
            return;
        
        Populate();
	}

    void Populate()
    {
        var deploymentLogger = new MasterDetailVM<LogVM>()
        {
            InnerVM = Dependency.Resolve<LogVM>(),
            ViewModelKindId = new Guid("6f95203e-6f45-40d2-86a8-f171bd2e6181")
        };

        this.Children.Add(deploymentLogger);
    }

    void Show(object obj)
    {
        if (UIEnvironment.DesignTime)
            return;

        // The factory returns this instance, so the shell gets the existing view model and its
        // Children rather than a fresh one.
        var request = new ShowViewModelRequest
        {
            CreateViewModel = () => this,
            ViewModelId = Id,
            ViewModelKindId = ViewModelKindId
        };

        Messenger.PublishOnThreadPool(request);
    }

	#region IMessageSubscriber
    Task IMessageSubscriber<UserAuthenticationMessage>.ReceiveMessageAsync(UserAuthenticationMessage message)
    {
        return Task.CompletedTask;
    }
	#endregion

	#region POCOs

	public string DummyString
    {
        get => dummyString;
        set => Set(ref dummyString, value);
    }

    public ObservableCollection<ShellViewModelBase> Children
    {
        get => children;
        set => Set(ref children, value);
    }

    /// <summary>
    /// Created on first access and reused after that; the argument Show receives is ignored.
    /// </summary>
    public UICommand ShowCommand => showCommand ??=
        new UICommand(Show, null) { IconCharacterFunc = _ => MaterialIconKind.Hub.ToString() };
    #endregion
}
