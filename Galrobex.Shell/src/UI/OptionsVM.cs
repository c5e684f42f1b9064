/*
 * Loads the user options from the resolved IUserOptionsService, wraps each category as a titled
 * group for the UI, and saves every option on request. BeginLoad or an OptionsChangedMessage runs
 * LoadOptionsAsync, which stores the groupings and rebuilds UserOptionGroups. SaveOptions,
 * RefreshSafely and RefreshLanguage all read the stored groupings and do nothing until a load has
 * stored them. A culture change re-raises each group's title change and queues a refresh of the
 * groupings only when a Language option is present.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Calcium;
using Calcium.Collections;
using Galrobex.Shell;
using Galrobex.Shell.ApplicationModel.Messages;
using Galrobex.Shell.Localizability.LocalizedResources;
using Galrobex.Shell.SettingsModel.Messages;
using Galrobex.Shell.TreeModel;
using Galrobex.Shell.UI;
using Calcium.UserOptionsModel;
using Galrobex.Shell.ApplicationModel.RegionModel;
using Galrobex.Shell.ComponentModel;
using Calcium.Messaging;
using Calcium.Services;
using Galrobex;

namespace Galrobex.Shell.UI;

[System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)] 
public class OptionsVM :
    ShellViewModelBase,
    IOptionsVM,
    IMessageSubscriber<OptionsChangedMessage>
{
    /// <summary>
    /// Set by LoadOptionsAsync; null until the first load, which turns the save and refresh paths
    /// into no-ops.
    /// </summary>
    private IUserOptionGroupings? userOptionGroupings;
    /// <summary>
    /// Built from userOptionGroupings with one entry per category; replaced as a whole on each
    /// load.
    /// </summary>
    private List<GroupedList<IUserOptionReaderWriter>> groups = new();

    private bool displayContent = true;

    private IList<ITabVM> tabViewModels = new ObservableCollection<ITabVM>();

    public OptionsVM()
        : base(() => ShellResources.Options_Title)
    {
    }

    /// <summary>
    /// Calls Save on every option in every category, in grouping order.
    /// </summary>
    private void SaveOptionsCore()
    {
        var groupings = userOptionGroupings;
        if (groupings is null)
            return;

        foreach (var group in groupings)
        {
            foreach (var option in group)
            {
                option.Save();
            }
        }
    }

    private IUserOptionGroupings? UserOptionGroupings
    {
        get => userOptionGroupings;
        set => Set(ref userOptionGroupings, value);
    }

    /// <summary>
    /// Gets groups of <see cref="IUserOptionReaderWriter"/> to expose to the UI.
    /// </summary>
    /// <value>The user option groups.</value>
    public List<GroupedList<IUserOptionReaderWriter>> UserOptionGroups
    {
        get => groups;
        private set => Set(ref groups, value);
    }

    public override Task ReceiveMessageAsync(UICultureChangeMessage message)
    {
        // Group titles come from lambdas that read localized resources, so raising the title
        // change makes the UI read them again in the new culture.
        var baseTask = base.ReceiveMessageAsync(message);
        RefreshLanguage();
        if (groups is not null)
        {
            foreach (var group in groups)
            {
                group.RaiseOnTitlePropertyChanged();
            }
        }
        return baseTask;
    }

    public void RefreshLanguage()
    {
        var groupings = userOptionGroupings;
        if (groupings is null)
            return;

        DisplayContent = true;
        foreach (var group in groupings)
        {
            foreach (var option in group)
            {
                // Refreshing is needed only when a Language option is present, and the return
                // after the first match ensures the refresh is queued only once.
                if (option.UserOption.TemplateName == "Language")
                {
                    // The nested BeginInvoke calls push the refresh past the current handling. The
                    // inner lambda reads the field when it runs, so it refreshes whatever
                    // groupings are current at that moment.
                    BeginInvoke(() =>
                    {
                        BeginInvoke(() =>
                        {
                            try
                            {
                                userOptionGroupings?.Refresh();
                            }
                            catch (Exception ex)
                            {
                                Log.Error("Exception raised calling UserOptionGroupings.Refresh()", ex);
                            }
                        });
                    });
                    return;
                }
            }
        }
    }

    public bool DisplayContent
    {
        get => displayContent;
        private set => Set(ref displayContent, value);
    }

    /// <summary>
    /// Reloads the groupings and then refreshes them. Any failure is logged rather than passed to
    /// the sender, with an optional debugger break.
    /// </summary>
    async Task IMessageSubscriber<OptionsChangedMessage>.ReceiveMessageAsync(OptionsChangedMessage message)
    {
        try
        {
            await LoadOptionsAsync();
            RefreshSafely();
        }
        catch (Exception ex)
        {
            if (DeploymentConfigForShell.DebugBreakEnabled && Debugger.IsAttached)
                Debugger.Break();
            Log.Error("OptionsViewModel: Error occurred on ReceiveMessage OptionsChangedMessage.", ex);
        }
    }

    public void RefreshSafely()
    {
        var groupings = userOptionGroupings;
        if (groupings is null)
            return;

        DisplayContent = true;
        // Unlike RefreshLanguage, this refresh uses the groupings captured here, even if a later
        // load replaces the field.
        BeginInvoke(() =>
        {
            BeginInvoke(() =>
            {
                try
                {
                    groupings.Refresh();
                }
                catch (Exception ex)
                {
                    Log.Error("Exception raised calling UserOptionGroupings.Refresh()", ex);
                }
            });
        });
    }
    

    async Task LoadOptionsAsync()
    {
        // The first yield returns control to the caller before any work; the busy mark is then
        // held until the method ends, because the using declaration releases it there.
        await Task.Yield();
        using var busyMark = BusyTracker.EnterBusy();
        await Task.Yield();

        var groupings = Dependency.Resolve<IUserOptionsService>().UserOptionGroupings;
        UserOptionGroupings = groupings;
        // An empty result is only logged; the method still goes on and publishes an empty group
        // list.
        if (!groupings.Any())
        {
            Log.Warn(
                "It looks like an exception was raised in AppSettings.ConfigureUserOptionsSafelyAsync because no options have been collected.");
            if (DeploymentConfigForShell.DebugBreakEnabled && Debugger.IsAttached)
                Debugger.Break();
        }

        // create groups
        var groups = new List<GroupedList<IUserOptionReaderWriter>>();
        foreach (var group in groupings)
        {
            var category = group.Key;
            // The title is passed as a lambda, so it is re-evaluated when
            // RaiseOnTitlePropertyChanged fires after a culture change.
            var g = new GroupedList<IUserOptionReaderWriter>(category.Id, group, () => category.Title);
            // Each group takes the next value from the shared TreeNodeBase counter; for example, a
            // counter at 5 gives this group ListId 6 and leaves the counter at 6.
            g.ListId = TreeNodeBase.ListIdCounter = TreeNodeBase.ListIdCounter + 1;
            groups.Add(g);
        }

        // Assigning through the property replaces the whole list and raises its change
        // notification.
        UserOptionGroups = groups;

        LoadTabs();
    }

    public IList<ITabVM> TabViewModels => tabViewModels;

    private void LoadTabs()
    {
        if (tabViewModels is not null)
            tabViewModels.Clear();
        else
            tabViewModels = new ObservableCollection<ITabVM>();

        foreach (GroupedList<IUserOptionReaderWriter> g in groups)
        {
            var tab = g.TitleFunc;

        }

    }

    private Task UnloadOptions()
    {
        // The save runs through ISafeExecutor, so failures are handled there and not returned in
        // the task.
        Dependency.Resolve<ISafeExecutor>().ExecuteSafely(SaveOptions);
        return Task.CompletedTask;
    }


    public void SaveOptions() =>
        SaveOptionsCore();

    public void BeginLoad()
    {
        // The load is started and not awaited here, so BeginLoad returns before the options are
        // available.
        Dependency.Resolve<ISafeExecutor>().ExecuteSafely(async () => await LoadOptionsAsync().ConfigureAwait(false));
    }
}
