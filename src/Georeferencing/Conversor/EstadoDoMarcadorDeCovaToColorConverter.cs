/*
 * Maps an EstadoDoMarcadorDeCovas value to a Color looked up by key in the application resource
 * dictionary, for use in bindings. Only Provisorio gets the "Verde" resource. Every other state,
 * including ProvisorioManual, DefinitivoManual and any unnamed enum value, gets "Vermelho", and so
 * does any call whose target type or input does not match.
 */
using System;
using System.Globalization;
using Solribex.Maquina.Controlador.TiposControlador.Mensagens.ModuloPlantio.MarcadoresDeCovas.Dados;
using Xamarin.Forms;

namespace Georeferencing.Conversor
{
    public class EstadoMarcadorDeCovaToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {

            // Both checks must pass: the target must be exactly Color and the value must be boxed
            // as this enum. A null value fails the pattern and drops to the fallback below.
            if (targetType == typeof(Color) && value is EstadoDoMarcadorDeCovas estadoDoMarcadorDeCovas)
            {
                switch (estadoDoMarcadorDeCovas)
                {
                    case EstadoDoMarcadorDeCovas.Provisorio:
                        // The unboxing cast requires the resource entry to be a Color, so an entry
                        // of any other type throws InvalidCastException.
                        return (Color)Application.Current.Resources["Verde"];
                    case EstadoDoMarcadorDeCovas.Definitivo:
                        return (Color)Application.Current.Resources["Vermelho"];
                    case EstadoDoMarcadorDeCovas.ProvisorioManual:
                        return (Color)Application.Current.Resources["Vermelho"];
                    case EstadoDoMarcadorDeCovas.DefinitivoManual:
                        return (Color)Application.Current.Resources["Vermelho"];
                    default:
                        // Also catches numeric values cast into the enum that match no named
                        // member.
                        return (Color)Application.Current.Resources["Vermelho"];
                }

            }


            // Fallback for a non-Color target or a value that is not an EstadoDoMarcadorDeCovas.
            return (Color)Application.Current.Resources["Vermelho"];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
