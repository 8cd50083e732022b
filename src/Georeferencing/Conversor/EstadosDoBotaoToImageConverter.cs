/*
 * Maps an EstadosDoBotao value to an ImageSource built from one of five settable path strings,
 * using a StringToImageSourceConverter created in the constructor. Paths are converted on every
 * Convert call rather than cached in setters. A path changed after construction therefore takes
 * effect on the next conversion. Unnamed states use the normal-state path. A non-ImageSource
 * target or a non-EstadosDoBotao value returns null.
 */
using Georeferencing.Core.Estados;
using System;
using System.Globalization;
using Solribex.Presentation.View.Layout.XamarinForms.Converters;
using Xamarin.Forms;

namespace Georeferencing.Conversor
{
    public class EstadosDoBotaoToImageConverter : IValueConverter
    {
        private StringToImageSourceConverter converter;
        public EstadosDoBotaoToImageConverter()
        {
            // Created once and reused by every Convert call.
            this.converter = new StringToImageSourceConverter();
        }

        public string PathImageEstadoNormal { get; set; }
        public string PathImageAtencao { get; set; }
        public string PathImageDesabilitado { get; set; }
        public string PathImageErro { get; set; }
        public string PathImagePressionado { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Target must be exactly ImageSource and the value a boxed EstadosDoBotao. A null
            // value fails this check.
            if (targetType == typeof(ImageSource) && value is EstadosDoBotao estadoDoBotao)
            {
                switch (estadoDoBotao)
                {
                    case EstadosDoBotao.EstadoAtencao:
                        // Null is passed as parameter and culture. An unset path property reaches
                        // the converter as null.
                        return (ImageSource)converter.Convert(PathImageAtencao, typeof(ImageSource), null, null);
                    case EstadosDoBotao.EstadoDesabilitado:
                        return (ImageSource)converter.Convert(PathImageDesabilitado, typeof(ImageSource), null, null);
                    case EstadosDoBotao.EstadoErro:
                        return (ImageSource)converter.Convert(PathImageErro, typeof(ImageSource), null, null);
                    case EstadosDoBotao.EstadoNormal:
                        return (ImageSource)converter.Convert(PathImageEstadoNormal, typeof(ImageSource), null, null);
                    case EstadosDoBotao.EstadoPressiondado:
                        return (ImageSource)converter.Convert(PathImagePressionado, typeof(ImageSource), null, null);
                    default:
                        // Unnamed enum values fall back to the normal-state image.
                        return (ImageSource)converter.Convert(PathImageEstadoNormal, typeof(ImageSource), null, null);
                }
            }

            // Default of the object return type, so null.
            return default;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
