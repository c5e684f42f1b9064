/*
 * Maps a ButtonRanking value to the name of a style class, so a button's rank picks its look.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;
using Galrobex.Shell.Commanding;

namespace Galrobex.Shell.Converters
{
    public class ButtonRankingToClassConverter : IValueConverter
    {
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            if (value is ButtonRanking style)
            {
                // Primary becomes "PrimaryButton" and Secondary becomes "SecondaryButton"; any
                // other rank gives null, which adds no class.
                return style switch
                {
                    ButtonRanking.Primary => "PrimaryButton",
                    ButtonRanking.Secondary => "SecondaryButton",
                    _ => null
                };
            }

            // Anything that is not a ButtonRanking, including null, also gives null.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
