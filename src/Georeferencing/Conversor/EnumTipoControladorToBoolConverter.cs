/*
 * Reports whether a bound EnumTipoControlador value equals the enum given as the converter
 * parameter, and sends that parameter back on write-back.
 */
using Georeferencing.Core.Estados;
using PropertyChanged;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Georeferencing.Conversor
{
    [AddINotifyPropertyChangedInterface]
    public class EnumTipoControladorToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is EnumTipoControlador valor && parameter is EnumTipoControlador parametro)
                return valor == parametro;

            // If either the value or the parameter is not an EnumTipoControlador, including null,
            // the result is false.
            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The incoming value is ignored: writing back true or false both set the source to
            // this converter's parameter.
            return parameter;
        }
    }
}
