/*
 * Maps a bool binding value to one of two colors set as properties, and returns null for anything
 * else; converting back is not supported.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Georeferencing.Conversor
{
    public class BooleanToColorConverter : IValueConverter
    {
        public Color ColorWhenTrue { get; set; }
        public Color ColorWhenFalse { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType == typeof(Color) && value is bool)
                return (bool)value ? ColorWhenTrue : ColorWhenFalse;

            // Reached when the value is not a bool or the target is not Color, so the binding gets
            // null instead of a color.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
