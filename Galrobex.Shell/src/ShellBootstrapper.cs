/*
 * Registers the shell's shared services with the Calcium Dependency container during startup, in a
 * fixed order. The order is a UI synchronization context, an optional composite log, the
 * messenger, the log view model, the clipboard, the shell database, settings, the string parser
 * and the dialog service. Finally it starts InitAsync on every entry of its initialization list
 * and awaits them together.
 */
using Avalonia.Controls;
using Avalonia.Platform.Storage;
using Calcium;
using Calcium.Concurrency;
using Calcium.Extras.Services;
using Calcium.Logging;
using Calcium.Logging.Loggers;
using Calcium.Messaging;
using Calcium.SettingsModel;
using Calcium.Services;
using Calcium.ComponentModel;
using Galrobex.Shell.ApplicationModel;
using Galrobex.Shell.ClipboardModel;
using Galrobex.Shell.DialogModel;
using Galrobex.Shell.Localizability;
using Galrobex.Shell.Logging;
using Galrobex.Shell.UI;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading.Channels;
using Calcium.ResourcesModel;
using Lanrabex.SettingsModel;
using Galrobex.Shell.Data;

namespace Galrobex.Shell;

/// <summary>
/// Bootstrap class to do things that apps will need
/// to do before anything else happens.
/// </summary>
public class ShellBootstrapper
{
    public class RunArgs
    {
        /// <summary>
        /// GalrobexShell will register CompositeLog
        /// </summary>
        public bool DoNotRegisterLog { get; init; } = false;
    }

    /// <summary>
    /// Design time and run time initialization
    /// </summary>
    public async Task RunAsync(RunArgs? args = null)
    {
        TrimmingExclusions.Exclude();

        // Captures the context of whichever thread calls RunAsync, so calling it from a background
        // thread would register that thread's context instead.
        Dependency.Register<ISynchronizationContext>(UISynchronizationContext.ForCurrentThread());

        List<ISupportInitialization> initializationList = [];

        // A null args, or DoNotRegisterLog left false, registers the default log that writes to
        // both debug output and the messenger.
        if (args is not { DoNotRegisterLog: true })
        {
            Dependency.Register<ILog>(new CompositeLog(new List<ILog> { new DebugLog(), new MessengerLog() }));
        }

        RegisterSingleton<IMessenger>(new Messenger());

        RegisterSingleton(new LogVM());
        RegisterSingleton<IClipboardService>(new ClipboardService());

        ShellDatabase shellDatabase = new ShellDatabase();
        // Registered before Init runs, so the instance can already be resolved while it
        // initializes.
        Dependency.Register<IShellDatabase>(shellDatabase);
        shellDatabase.Init();

        SqliteSettingsStore? appSettingsStore = new SqliteSettingsStore();
        appSettingsStore.Initialize();
        Dependency.Register<ISettingsService>(new SettingsService(settingsStore: appSettingsStore));

        StringParserService stringParserService = new StringParserService();
        StringParserConfiguration stringParserConfiguration = new StringParserConfiguration();
        stringParserConfiguration.Apply(stringParserService);
        Dependency.Register<IStringParserService>(stringParserService);

        RegisterSingleton<IDialogService>(new DialogService());

        // Start up listed async-init items:
        List<Task> initializationTasks = new List<Task>();
        foreach (var item in initializationList)
        {
            var task = item.InitAsync();
            initializationTasks.Add(task);
        }

        // With no items in initializationList, WhenAll over the empty list completes at once.
        await Task.WhenAll(initializationTasks);
    }

    /// <summary>
    /// Registers a factory flagged as a singleton, unlike the instance overload below, which hands
    /// the container a ready object.
    /// </summary>
    private void RegisterSingleton<TInterface>(Func<TInterface> getter)
    {
        Dependency.Register(getter, singleton: true);
    }

    private void RegisterSingleton<TInterface>(TInterface instance)
    {
        Dependency.Register<TInterface>(instance);
    }
}
