/*
 * A plain sample view model with change notification and a fixed list of three menu item strings.
 */
using Calcium;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Galrobex.Shell.UI.TabModel;

public class TabControlExSampleVM : INotifyPropertyChanged
{
    #region INotifyPropertyChanged Implementation

    public event PropertyChangedEventHandler? PropertyChanged;

    protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    protected bool SetField<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
    {
        // Returns false without raising PropertyChanged when the value equals the current one;
        // otherwise it stores the value and notifies under the caller's property name.
        if (EqualityComparer<T>.Default.Equals(field, value)) return false;
        field = value;
        OnPropertyChanged(propertyName);
        return true;
    }

    #endregion

    public IEnumerable<string> MenuItems { get; set; } = new string[] { "Item 1", "Item 2 wide text", "Item 3" };
}
