using System.Collections.ObjectModel;
using System.ComponentModel;
using Calcium.UIModel.Input;
using Material.Icons;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.TeamModel.CollectionMessages;
using Galrobex.Shell;
using Galrobex.Shell.Commanding.ToolbarModel;
using Galrobex.Shell.UI;
using Galrobex.Threading;

namespace Galrobex.Platform.UI;

public class TeamVM
	: VMBase
	{
	private readonly Guid addTeamMemberVMId;
	private ObservableCollection<IUICommand> toolbarCommands;
	private OneTimeGate shownGate = new OneTimeGate();

	private CollectionProxy<TeamMemberVM, TeamMemberMessage, Guid> collectionProxy;

	private UICommand addMemberCommand;
	public UICommand AddMemberCommand
		{
		get
			{
			if(addMemberCommand==null)
				{
				addMemberCommand=new UICommand(AddMember){IconCharacter=MaterialIconKind.AccountPlus.ToString()};
				}

			return addMemberCommand;
			}
		}

	void AddMember(object arg)
		{
		//UI selects team member.
		ShowViewModelRequest req = new ShowViewModelRequest()
			{
			CreateViewModel = () =>
				{
				ISpaceIdentifier spaceId=Dependency.Resolve<ISpaceIdentifier>().ThrowIfNullOrEmpty();
				return new TeamMemberAddVM(addTeamMemberVMId){SpacePublicId=spaceId.PublicId};
				},
			ViewModelId = addTeamMemberVMId,
			ViewModelKindId=RegisteredEventVM.ViewModelKindId,
			};

		Messenger.PublishOnThreadPool(req);
		}

	[System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
	public TeamVM()
		{
		addTeamMemberVMId = Guid.NewGuid();
		Header = new RegionItemHeader(()=>ClientResources.Team_TeamView_Title, ()=>MaterialIconKind.AccountGroup );
		collectionProxy=new CollectionProxy<TeamMemberVM,TeamMemberMessage, Guid>((model)=>new TeamMemberVM(model));

		toolbarCommands = new ObservableCollection<IUICommand>
			{
			AddMemberCommand
			};

		Toolbar = new ToolbarVM(new ReadOnlyObservableCollection<IUICommand>(toolbarCommands));

		if(UIEnvironment.DesignTime)
			{
			Populate();
			}

		PropertyChanged+=HandlePropertyChanged;
		CollectionProxy.SelectedItems.CollectionChanged+=SelectedItems_CollectionChanged;
		}

	private void SelectedItems_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
		RefreshCommands();
		}

	/// <summary>
	/// Refreshes the commands when the Busy property changes.
	/// </summary>
	void HandlePropertyChanged(object? sender, PropertyChangedEventArgs e)
		{
		if(e.PropertyName==nameof(Busy))
			{
			RefreshCommands();
			}
		}

	void RefreshCommands()
		{
		AddMemberCommand.Refresh();
		}

	internal void OnViewShown()
		{
		if(!shownGate.IsOpen())
			{
			return;
			}

		if(UIEnvironment.DesignTime)
			{
			return;
			}

		Populate();
		}

	public ToolbarVM Toolbar { get; }

	private ObservableCollection<TeamMemberMessage> GetDesignTimeCollection()
		{
		return new ObservableCollection<TeamMemberMessage>
			{
			new TeamMemberMessage
				{
				UserPublicId = Guid.NewGuid(),
				Surname = "Turing",
				GivenName = "Alan",
				LanguageId = PredefinedLanguageIds.EnglishUS,
				TimeZoneId = PredefinedTimeZoneIds.Utc,
				UserName = "EnigmaCracker",
				CompetencyProfile = new CompetencyProfileMessage
					{
					GlobalCompetencySummary = "Code-breaking, computational theory, artificial intelligence, mathematical logic, cryptography.",
					SpaceCompetencySummary = null,
					OverridesGlobalProfile = false
					}
				},
			new TeamMemberMessage
				{
				UserPublicId = Guid.NewGuid(),
				Surname = "Lovelace",
				GivenName = "Ada",
				LanguageId = PredefinedLanguageIds.EnglishUS,
				TimeZoneId = PredefinedTimeZoneIds.Utc,
				UserName = "CountessOfCode",
				CompetencyProfile = new CompetencyProfileMessage
					{
					GlobalCompetencySummary = "Algorithmic thinking, mathematics, early computing, analytical engine programming.",
					SpaceCompetencySummary = null,
					OverridesGlobalProfile = false
					}
				},
			new TeamMemberMessage
				{
				UserPublicId = Guid.NewGuid(),
				Surname = "Holmes",
				GivenName = "Oliver",
				LanguageId = PredefinedLanguageIds.EnglishUS,
				TimeZoneId = PredefinedTimeZoneIds.Utc,
				UserName = "BriefCaseAce",
				CompetencyProfile = new CompetencyProfileMessage
					{
					GlobalCompetencySummary = "Contract law, intellectual property, compliance management, data privacy.",
					SpaceCompetencySummary = null,
					OverridesGlobalProfile = false
					}
				},
			new TeamMemberMessage
				{
				UserPublicId = Guid.NewGuid(),
				Surname = "Yamada",
				GivenName = "Aiko",
				LanguageId = PredefinedLanguageIds.EnglishUS,
				TimeZoneId = PredefinedTimeZoneIds.Utc,
				UserName = "PixelPerfect",
				CompetencyProfile = new CompetencyProfileMessage
					{
					GlobalCompetencySummary = "UX/UI design, industrial product design, user research, visual prototyping.",
					SpaceCompetencySummary = null,
					OverridesGlobalProfile = false
					}
				}
			};
		}

	private void Populate()
		{
		ReadOnlyObservableCollection<TeamMemberMessage> collection;
		#if DEBUG
		if(UIEnvironment.DesignTime)
			{
			collection= new ReadOnlyObservableCollection<TeamMemberMessage>(GetDesignTimeCollection());
			}
		else
			{
			collection=Dependency.Resolve<ICollectionService>().GetReadOnlyCollection<Guid, TeamMemberMessage>("TeamMembers");
			}
		#else
		collection=Dependency.Resolve<ICollectionService>().GetReadOnlyCollection<Guid, TeamMemberMessage>("TeamMembers");
		#endif
		CollectionProxy.Populate(collection);
		}

	public CollectionProxy<TeamMemberVM,TeamMemberMessage, Guid> CollectionProxy
		{
		get { return collectionProxy;}
		set {Set(ref collectionProxy, value);}
		}
	}
