/*
 * Turns a bool into one of two texts set as properties; other inputs are returned unchanged and
 * converting back is not supported.
 */
using Solribex.Presentation.View.Layout.XamarinForms.Converters;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Georeferencing.Conversor
{
    public class BooleanToStringConverter : IValueConverter
    {
        public string TextWhenTrue { get; set; }
        public string TextWhenFalse { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType == typeof(string) && value is bool)
                return (bool)value ? TextWhenTrue ?? string.Empty : TextWhenFalse ?? string.Empty;

            // Unlike the color and image converters, a non-bool value or non-string target passes
            // through untouched instead of becoming null.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
