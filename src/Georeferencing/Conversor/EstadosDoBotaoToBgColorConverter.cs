/*
 * Maps an EstadosDoBotao value to one of five settable background colors for bindings whose target
 * is Color. Colors not assigned on the instance are default(Color). A wrong target type or an
 * input that is not an EstadosDoBotao returns default, which is null here because the method
 * returns object.
 */
using Georeferencing.Core.Estados;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Georeferencing.Conversor
{
    public class EstadosDoBotaoToBgColorConverter : IValueConverter
    {
        public Color CorEstadoNormal { get; set; }

        public Color CorEstadoAtencao { get; set; }

        public Color CorEstadoDesabilitado { get; set; }

        public Color CorEstadoErro { get; set; }

        public Color CorEstadoPressionado { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType == typeof(Color) && value is EstadosDoBotao estadoDoBotao)
            {
                switch (estadoDoBotao)
                {
                    case EstadosDoBotao.EstadoNormal: return CorEstadoNormal;
                    case EstadosDoBotao.EstadoAtencao: return CorEstadoAtencao;
                    case EstadosDoBotao.EstadoDesabilitado: return CorEstadoDesabilitado;
                    case EstadosDoBotao.EstadoErro: return CorEstadoErro;
                    case EstadosDoBotao.EstadoPressiondado: return CorEstadoPressionado;
                    // Handles numeric values cast into the enum that match no named member.
                    default: return CorEstadoNormal;
                }
            }

            // Null, not a Color: default of the object return type.
            return default;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
