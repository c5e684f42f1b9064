/*
 * Lets a dialog view model close its own window with a result, and sizes that window from the body
 * content it shows. DialogWindow treats its DataContext as an IDialogVM and listens to that view
 * model's CloseRequested event. It moves the subscription whenever DataContext changes and drops
 * it when the window closes. When the body loads, the window copies the body child's size limits
 * and explicit size onto itself. LanguageNameConverter turns a culture code into a language name
 * through KnownLanguages, and ListOptionForLanguage is a string list option whose template name is
 * always "Language".
 */
using System;
using System.Reflection;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Interactivity;
using Avalonia.Layout;
using Calcium.UserOptionsModel;
using Galrobex.Shell.Localizability;

namespace Galrobex.Shell.UI
{
    public partial class DialogWindow : Window
    {
        /// <summary>
        /// The view model currently subscribed to, kept so the handler can be detached from that
        /// same instance later.
        /// </summary>
        private IDialogVM viewModel;

        public DialogWindow()
        {
            InitializeComponent();
            DataContextChanged += HandleDataContextChanged;
        }

        void HandleDataContextChanged(object sender, EventArgs e)
        {
            // Detaching from the previous view model first keeps a replaced view model from
            // closing this window.
            if (this.viewModel != null)
            {
                this.viewModel.CloseRequested -= OnCloseRequested;
            }
            // A DataContext that is not an IDialogVM makes this cast throw; a null DataContext
            // leaves no subscription.
            this.viewModel = (IDialogVM)DataContext;
            if (this.viewModel != null)
            {
                this.viewModel.CloseRequested += OnCloseRequested;
            }
        }

        void OnCloseRequested(object sender, CloseRequestedEventArgs e)
        {
            // Avalonia's Close(object) hands e.Result back to whoever awaited ShowDialog.
            Close(e.Result);
        }

        /// <summary>
        /// Unsubscribing here stops the view model's event from holding a delegate to the closed
        /// window.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            if (this.viewModel != null)
            {
                viewModel.CloseRequested -= OnCloseRequested;
            }
            base.OnClosed(e);
        }

        /// <summary>
        /// Copies the body child's limits and explicit size onto the window once the content
        /// presenter has its child.
        /// </summary>
        public void BodyContentControl_OnLoaded(object sender, RoutedEventArgs e)
        {
            if (sender is ContentControl contentControl)
            {
                if (contentControl.Presenter is { } presenter)
                {
                    var child = presenter.Child;
                    if (child is not null)
                    {
                        var maxWidth = child.MaxWidth;
                        var maxHeight = child.MaxHeight;
                        var minWidth = child.MinWidth;
                        var minHeight = child.MinHeight;
                        
                        // Only positive values are copied, so a zero MinWidth or MinHeight on the
                        // body leaves the window's own minimum in place.
                        if (maxWidth > 0)
                            MaxWidth = maxWidth;
                        if (maxHeight > 0)
                            MaxHeight = maxHeight;
                        if (minHeight > 0)
                            MinHeight = minHeight;
                        if (minWidth > 0)
                            MinWidth = minWidth;

                        // Resizing is turned off only when both axes are pinned. For example,
                        // MinWidth = MaxWidth = 400 and MinHeight = MaxHeight = 300 gives a fixed
                        // 400×300 window. With an unset maximum of infinity, the test fails and
                        // resizing stays on.
                        if (maxWidth <= minWidth && maxHeight <= minHeight)
                            CanResize = false;
                        
                        var width = child.Width;
                        var height = child.Height;

                        // A zero width or height is not applied. A set height gets 50 added, so a
                        // body Height of 300 makes the window 350 high.
                        if (width != 0)
                            Width = width;
                        if (height != 0)
                            Height = height + 50;
                    }
                }
            }
        }
    }
    
    public class CloseRequestedEventArgs : EventArgs
    {
        public object? Result { get; }

        public CloseRequestedEventArgs(object? result = null)
            => Result = result;
    }

    
    /// <summary>
    /// Converts a culture id to its language's name 
    /// </summary>
    [Obfuscation(Exclude = true, Feature = "renaming")]
    public class LanguageNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, 
            System.Globalization.CultureInfo culture)
        {
            // A value that is not a string makes this cast throw; null converts to null.
            var languageString = (string)value;
            if (languageString == null)
                return null;

            string displayName;
            if (KnownLanguages.Instance.LanguageTitles.TryGetValue(languageString, out displayName))
                return displayName;

            // A code with no entry in LanguageTitles is returned unchanged, so the raw code is
            // displayed.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, 
            System.Globalization.CultureInfo culture)
        {
            // The converter works in one direction only.
            throw new NotImplementedException();
        }
    }
    
    /// <summary>
    /// An object for storing and saving the user's language selection
    /// </summary>
    public class ListOptionForLanguage : ListOption<string>
    {
        /// <summary>
        /// Get the current language selection directly from this instance
        /// </summary>
        public object SelectedValue
        {
            // Forwards to the explicit IListOption implementation, so callers and bindings can
            // reach the selection without casting.
            get => ((IListOption)this).SelectedValue;
            set => ((IListOption)this).SelectedValue = value;
        }

        /// <summary>
        /// Create a new option that allows the user to select from a list of options,
        /// for which the strings are generated using Funcs,
        /// so they may be localized
        /// </summary>
        public ListOptionForLanguage(Func<string> titleFunc,
            string settingKey,
            Func<string> defaultValueFunc,
            System.Collections.Generic.IList<Func<string>> options)
            : base(titleFunc,
                settingKey,
                defaultValueFunc,
                options
            )
        {
            // Each constructor must call this, or the option keeps the template name set by the
            // base.
            SetTemplateNameFunc();
        }

        public ListOptionForLanguage(Func<string> titleFunc,
            string settingKey,
            Func<string> defaultValueFunc,
            System.Collections.Generic.IList<string> options)
            : base(titleFunc,
                settingKey,
                defaultValueFunc,
                options
            )
        {
            SetTemplateNameFunc();
        }

        public ListOptionForLanguage(Func<string> titleFunc,
            Func<System.Threading.Tasks.Task<string>> getSettingFunc,
            Func<string, System.Threading.Tasks.Task<SaveOptionResult>> saveSettingFunc,
            Func<string> defaultValueFunc,
            System.Collections.Generic.IList<string> options)
            : base(titleFunc,
                getSettingFunc,
                saveSettingFunc,
                defaultValueFunc,
                options
            )
        {
            SetTemplateNameFunc();
        }

        void SetTemplateNameFunc()
        {
            // The name is fixed to "Language" whatever the title or options are.
            this.TemplateNameFunc = () => "Language";
        }
    }
}
