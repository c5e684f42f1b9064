/*
 * Provides a chat prompt text box where plain Enter raises EnterPressed instead of editing the
 * text, while Shift+Enter reaches the base TextBox as a bare Enter.
 */
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using System;

namespace Galrobex.Platform.UI;

public class PromptBox : TextBox
{
    protected override void OnKeyDown(KeyEventArgs e)
    {
        if (e.Key == Key.Enter)
        {
            if (e.KeyModifiers == KeyModifiers.Shift)
            {
                e.Handled = true;
                // A copy without KeyModifiers is passed on, so the base TextBox treats it as a
                // plain Enter; the original event is already marked handled.
                base.OnKeyDown (new ()
                {
                    Key = e.Key,
                    KeyDeviceType = e.KeyDeviceType,
                    KeySymbol = e.KeySymbol,
                    PhysicalKey = e.PhysicalKey
                });
                return;
            }
            else if (e.KeyModifiers == KeyModifiers.None)
            {
                // No base call follows, so this Enter never reaches TextBox; other combinations,
                // such as Ctrl+Enter, fall through to the base handler below.
                e.Handled = true;
                this.EnterPressed?.Invoke (this, new ());
                return;
            }
        }

        base.OnKeyDown (e);
    }

    public event EventHandler<PromptEnterPressedEventArgs> EnterPressed;
}

public class PromptEnterPressedEventArgs : RoutedEventArgs
{
}
