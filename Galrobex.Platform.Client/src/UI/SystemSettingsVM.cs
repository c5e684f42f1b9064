/*
 * Shows server-side system settings as an editable list grouped by category, and lets a command
 * open that list. Populate fills SettingsProxy from either sample messages or the "SystemSettings"
 * collection from ICollectionService, and wraps each message in a SystemSettingVM. It then groups
 * those items under one SystemSettingCategoryVM per known category. In the designer this runs from
 * the constructor. Otherwise it runs when the view reports it was shown and shownGate.IsOpen()
 * returns true. ShowCommand publishes a request to display this same instance.
 */
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using Calcium;
using Calcium.Messaging;
using Calcium.UIModel.Input;
using Material.Icons;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.Localizability.UILanguageModel;
using Galrobex.Platform.SettingsModel;
using Galrobex.Platform.SettingsModel.RpcMessages;
using Galrobex.Platform.SettingsModel.RpcMessages.PolicyMessages;
using Galrobex.Platform.SystemModel;
using Galrobex.Platform.SystemModel.RpcMessages;
using Galrobex.Shell;
using Galrobex.Shell.Localizability;
using Galrobex.Shell.UI;
using Galrobex.Threading;

namespace Galrobex.Platform.UI
{
    public class SystemSettingsVM : VMBase
    {
        /// <summary>
        /// Identifies this kind of view model in ShowViewModelRequest, separate from the
        /// per-instance Id.
        /// </summary>
        public static readonly Guid ViewModelKindId = Guid.Parse("65403609-2744-4a24-ae61-4b9bc7013c8c");
        /// <summary>
        /// Replaced on each Populate and assigned through Set so bound views are notified.
        /// </summary>
        private GroupedCollection<SystemSettingCategoryVM, SystemSettingVM> groupedSettings;
        private static readonly ResxPathFormatter formatter = new ResxPathFormatter();
                
        private UICommand showCommand;
        private readonly OneTimeGate shownGate = new OneTimeGate();

        /// <summary>
        /// Each message becomes a SystemSettingVM around a new SystemSettingMemento, keyed by Guid,
        /// which is the VM's Id and so the definition's PublicId. In the designer every item starts
        /// Dirty, so previews show the edited state.
        /// </summary>
        public CollectionProxy<SystemSettingVM, SystemSettingMessage, Guid> SettingsProxy { get; } = new
            CollectionProxy<SystemSettingVM, SystemSettingMessage, Guid>(model =>
            {
                SystemSettingVM vm = new SystemSettingVM(new SystemSettingMemento(model));

                vm.Dirty = UIEnvironment.DesignTime;

                return vm;
            });

        public SystemSettingsVM() : base(() => ClientResources.SystemSettings_Title)
        {
            // OnViewShown returns early in the designer, so sample data is loaded here at
            // construction instead.
            if (UIEnvironment.DesignTime)
            {
                Populate();
            }
        }

        /// <summary>
        /// Called when the view is shown. Data loads only when shownGate.IsOpen() returns true, and
        /// never in the designer, where the constructor has already populated.
        /// </summary>
        public void OnViewShown()
        {
            if (shownGate.IsOpen() == false)
            {
                return;
            }

            if (UIEnvironment.DesignTime)
            {
                return;
            }

            Populate();
        }

        public GroupedCollection<SystemSettingCategoryVM, SystemSettingVM> GroupedSettings
        {
            get => groupedSettings;
            set => Set(ref groupedSettings, value);
        }

        /// <summary>
        /// Builds three sample messages: two in the application category and one in the inferencing
        /// category, so the grouped view shows two groups. Each gets a fresh PublicId from
        /// Guid.NewGuid, so the proxy keys are distinct.
        /// </summary>
        internal static ObservableCollection<SystemSettingMessage> GetDesignTimeCollection()
        {
            var collection = new ObservableCollection<SystemSettingMessage>();

            SystemSettingMessage message = new SystemSettingMessage()
            {
                SettingValue = new SettingValueMessage()
                {
                    SettingTypeId = SettingTypeId.IntValue,
                    IntValue = 5000
                },
                SettingDefinition = new SystemSettingDefinitionMessage()
                {
                    PublicId = Guid.NewGuid(),
                    Name = formatter.CreateStringParserToken(typeof(SharedResources),
                        nameof(SharedResources.SystemSetting_Application_ApplicationHeartbeatIntervalMS_Name)),
                    Description = formatter.CreateStringParserToken(typeof(SharedResources),
                        nameof(SharedResources.SystemSetting_Application_ApplicationHeartbeatIntervalMS_Description)),
                    Encrypted = false,
                    SettingTypeId = SettingTypeId.IntValue,
                    SettingCategoryPublicId =
                        SystemSettingCategories.ApplicationCategory.PublicId,
                    DefaultValue = new SettingValueMessage()
                    {
                        SettingTypeId = SettingTypeId.IntValue,
                        IntValue = 3000
                    },
                    PolicyMessage = new PolicyMessage()
                    {
                        RangeIntPolicy = new RangeIntPolicyMessage()
                        {
                            StartInclusive = null,
                            EndInclusive = 2000,
                            NullAllowed = false
                        }
                    }
                }
            };

            collection.Add(message);

            message = new SystemSettingMessage()
            {
                SettingValue = new SettingValueMessage()
                {
                    SettingTypeId = SettingTypeId.IntValue,
                    IntValue = 1000
                },
                SettingDefinition = new SystemSettingDefinitionMessage()
                {
                    PublicId = Guid.NewGuid(),
                    Name = "Setting2",
                    Description = "Description2",
                    Encrypted = false,
                    SettingTypeId = SettingTypeId.IntValue,
                    SettingCategoryPublicId =
                        SystemSettingCategories.ApplicationCategory.PublicId,
                    DefaultValue = new SettingValueMessage()
                    {
                        SettingTypeId = SettingTypeId.IntValue,
                        IntValue = 3000
                    },
                    PolicyMessage = new PolicyMessage()
                    {
                        RangeIntPolicy = new RangeIntPolicyMessage()
                        {
                            StartInclusive = null,
                            EndInclusive = 2000,
                            NullAllowed = false
                        }
                    }
                }
            };

            collection.Add(message);

            message = new SystemSettingMessage()
            {
                SettingValue = new SettingValueMessage()
                {
                    SettingTypeId = SettingTypeId.IntValue,
                    IntValue = 1000
                },
                SettingDefinition = new SystemSettingDefinitionMessage()
                {
                    PublicId = Guid.NewGuid(),
                    Name = "Setting3",
                    Description = "Description3",
                    Encrypted = false,
                    SettingTypeId = SettingTypeId.StringValue,
                    SettingCategoryPublicId =
                        SystemSettingCategories.InferencingCategory.PublicId,
                    DefaultValue = new SettingValueMessage()
                    {
                        SettingTypeId = SettingTypeId.StringValue,
                        StringValue = "A_Value"
                    },
                    PolicyMessage = new PolicyMessage()
                    {
                        RangeIntPolicy = new RangeIntPolicyMessage()
                        {
                            StartInclusive = null,
                            EndInclusive = 2000,
                            NullAllowed = false
                        }
                    }
                }
            };

            collection.Add(message);

            return collection;
        }

        /// <summary>
        /// Chooses the source collection, lets SettingsProxy build the item view models, then
        /// groups those items by category view model.
        /// </summary>
        private void Populate()
        {
            ReadOnlyObservableCollection<SystemSettingMessage> systemSettingMessages;

            if (UIEnvironment.DesignTime)
            {
                systemSettingMessages = new ReadOnlyObservableCollection<SystemSettingMessage>(
                    GetDesignTimeCollection());
            }
            else
            {
                systemSettingMessages = Dependency.Resolve<ICollectionService>().GetReadOnlyCollection<Guid,
                        SystemSettingMessage>(
                        "SystemSettings");
            }

            SettingsProxy.Populate(systemSettingMessages);

            // One SystemSettingCategoryVM per known category is built per Populate, so all
            // settings of a category share the same group key instance.
            var categoryDictionary = SystemSettingCategories.Categories.Values
                .ToDictionary((definition) => definition.PublicId,
                    definition => new SystemSettingCategoryVM(definition));

            // If the proxy produced no Items, GroupedSettings keeps its previous value, which is
            // null on the first run.
            if (SettingsProxy.Items != null)
            {
                GroupedSettings = new GroupedCollection<SystemSettingCategoryVM, SystemSettingVM>(
                    SettingsProxy.Items)
                {
                    KeySelector = x =>
                    {
                        Guid categoryId = x.SettingDefinition.SettingCategoryPublicId;
                        // Every setting's category id must be present in
                        // SystemSettingCategories.Categories, because the dictionary indexer
                        // throws KeyNotFoundException for an unknown key.
                        SystemSettingCategoryVM categoryVM = categoryDictionary[categoryId];

                        return categoryVM;
                    }
                };
            }
        }

        public UICommand ShowCommand =>
            showCommand ??= new UICommand(Show)
            {
                IconCharacterFunc = _ => MaterialIconKind.Cog.ToString()
            };

        /// <summary>
        /// Publishes a request whose CreateViewModel returns this instance rather than a new one,
        /// with Id and ViewModelKindId identifying it. Does nothing in the designer.
        /// </summary>
        private void Show(object obj)
        {
            if (UIEnvironment.DesignTime)
            {
                return;
            }

            ShowViewModelRequest request = new ShowViewModelRequest
            {
                CreateViewModel = () => this,
                ViewModelId = Id, 
                ViewModelKindId = ViewModelKindId
            };

            Messenger.PublishOnThreadPool(request);
        }
    }
}
