/*
 * Fills PluginsProxy from the shared "Plugins" collection at run time, or from generated sample
 * plugins in the designer. At run time it also asks the view-presence evaluator whether
 * ToolsetEditorVM may be shown, and uses the answer to set CustomToolsLinkVisible. The nested
 * DesignTime class builds fifteen sample plugins that all share one dictionary of three settings.
 * It can also turn them into summary messages.
 */
using Galrobex.Platform.ComponentModel;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.PluginManagement.CollectionMessages;
using Galrobex.Shell;
using Galrobex.Shell.ComponentModel;
using System.Collections.ObjectModel;
using Galrobex.Platform.Security.ViewPresence;
using Calcium;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.Localizability.UILanguageModel;
using Material.Icons;
using Galrobex.Platform.SettingsModel;
using Galrobex.Platform.SettingsModel.RpcMessages;

namespace Galrobex.Platform.UI;

public partial class AgentToolsVM
{


    /// <summary>
    /// Called from the constructor in the designer and from OnViewShown otherwise.
    /// </summary>
    private void Populate()
    {
        ReadOnlyObservableCollection<PluginMessage>? plugins;
        if (UIEnvironment.DesignTime)
        {
            plugins = new ReadOnlyObservableCollection<PluginMessage>(DesignTime.GetPluginMessages());
        }
        else
        {
            // The service's read-only collection is passed straight to the proxy rather than
            // copied.
            plugins = Dependency.Resolve<ICollectionService>()
                .GetReadOnlyCollection<Guid, PluginMessage>("Plugins");

            // The returned task is not awaited, so Populate finishes before the link visibility is
            // known, and the property changes later when the evaluator answers.
            this.UpdateLinkVisibility();
        }

        // Both branches assign plugins, so the null-forgiving operator only quiets the compiler.
        this.PluginsProxy.Populate(plugins!);
    }

    private void UpdateLinkVisibility()
    {
        Dependency.Resolve<ISafeExecutor>()
            .ExecuteSafelyAsync(async () =>
            {
                // The link is shown only when the evaluator allows the toolset editor view; the
                // assignment happens after the await completes.
                this.CustomToolsLinkVisible = await Dependency.Resolve<IViewPresenceEvaluator>()
                    .IsViewAllowedAsync(typeof(ToolsetEditorVM));
            });
    }


    internal static class DesignTime
    {
        internal static ObservableCollection<PluginSummaryMessage> GetPluginSummaryMessages()
        {
            // Copies id, name, parser name and description from fresh sample plugins. Because
            // GetPluginMessages creates new Guids on each call, these ids never match those of an
            // earlier call.
            ObservableCollection<PluginSummaryMessage> summaries = [];
            foreach (PluginMessage item in GetPluginMessages())
            {
                summaries.Add(new PluginSummaryMessage()
                {
                    PluginPublicId = item.PluginPublicId,
                    PluginName = item.PluginName,
                    PluginNameForStringParser = item.PluginNameForStringParser,
                    Description = item.Description,
                });
            }
            return summaries;
        }

        internal static ObservableCollection<PluginMessage> GetPluginMessages()
        {
            // Three sample settings, one per value kind: an encrypted string, an int and a bool.
            // Each definition object is the key and its value message is the entry.
            Dictionary<PluginSettingDefinitionMessage, PluginSettingMessage> settings = new()
            {
                [new PluginSettingDefinitionMessage()
                {
                    PublicId = Guid.NewGuid(),
                    Name = "TestSetting1",
                    Description = "Test setting 1",
                    SettingTypeId = SettingTypeId.StringValue,
                    Encrypted = true,
                }] = new PluginSettingMessage()
                {
                    SettingValue = new SettingValueMessage()
                    {
                        StringValue = "Test value",
                        SettingTypeId = SettingTypeId.StringValue,
                    },
                },
                [new PluginSettingDefinitionMessage()
                {
                    PublicId = Guid.NewGuid(),
                    Name = "TestSetting2",
                    Description = "Test setting 2",
                    SettingTypeId = SettingTypeId.IntValue,
                    Encrypted = false,
                }] = new PluginSettingMessage()
                {
                    SettingValue = new SettingValueMessage()
                    {
                        IntValue = 107,
                        SettingTypeId = SettingTypeId.IntValue,
                    },
                },
                [new PluginSettingDefinitionMessage()
                {
                    PublicId = Guid.NewGuid(),
                    Name = "EnabledFoo",
                    Description = "An example bool setting",
                    SettingTypeId = SettingTypeId.BoolValue,
                    Encrypted = false,
                }] = new PluginSettingMessage()
                {
                    SettingValue = new SettingValueMessage()
                    {
                        BoolValue = true,
                        SettingTypeId = SettingTypeId.BoolValue,
                    },
                },
            };
            ObservableCollection<PluginMessage> plugins = [];
            var rand = new Random();
            // Fifteen plugins, named TestPlugin0 to TestPlugin14.
            for (int i = 0; i < 15; i++)
            {
                // Between 0 and 16 underscores, since the upper bound of Next is exclusive; for
                // example, Next returning 3 gives "___".
                var randname = new string(Enumerable.Range(0, rand.Next(0, 17)).Select(_ => '_').ToArray());
                // The parser name is the resource token, then the underscores, then the index; for
                // i = 4 with two underscores it ends in "__4". All plugins share one settings
                // dictionary instance, so a change to it shows in every plugin. Experimental is
                // true for i = 0, 3, 6, 9 and 12, which is five of fifteen.
                plugins.Add(new PluginMessage()
                {

                    PluginName = "TestPlugin" + i,
                    PluginNameForStringParser = new ResxPathFormatter().CreateStringParserToken(typeof(SharedResources), nameof(SharedResources.Plugin_WebSearch_Name)) + randname + i,
                    Description = new ResxPathFormatter().CreateStringParserToken(typeof(SharedResources), nameof(SharedResources.Plugin_WebSearch_Description)),
                    PluginPublicId = Guid.NewGuid(),
                    TypeName = typeof(AgentToolsVM).FullName!,
                    Settings = settings,
                    Experimental = i % 3 == 0,
                });
            }
            return plugins;
        }
    }
}
