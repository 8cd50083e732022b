/*
 * Selects an ImageSource from a bound EnumTelaRoot and an EnumTelaRoot converter parameter. The
 * parameter picks the group and equality with the value picks the True or False image. Each of the
 * six string properties turns its path into an ImageSource inside its setter, through one shared
 * StringToImageSourceConverter. The result is cached in a matching field, so Convert only hands
 * back cached sources and never parses paths itself. A property that is never set leaves its
 * cached source null, and that null is what Convert returns for that case.
 */
using Georeferencing.Core.Estados;
using System;
using System.Globalization;
using Solribex.Presentation.View.Layout.XamarinForms.Converters;
using Xamarin.Forms;

namespace Georeferencing.Conversor
{
    public class EstadoTelaRootImageConverter : IValueConverter
    {
        /// <summary>
        /// Path strings as last assigned. They start empty, but the matching cached source stays
        /// null until the setter runs.
        /// </summary>
        private string imagemOperacaoTrue = string.Empty;
        private string imagemConfiguracaoTrue = string.Empty;
        private string imagemNavegacaoTrue = string.Empty;
        private string imagemOperacaoFalse = string.Empty;
        private string imagemConfiguracaoFalse = string.Empty;
        private string imagemNavegacaoFalse = string.Empty;

        /// <summary>
        /// Created in the constructor and shared by all six setters.
        /// </summary>
        StringToImageSourceConverter converter;
        /// <summary>
        /// Each cached source is written only by the setter of its matching path property.
        /// </summary>
        ImageSource imagemSourceOperacaoTrue;
        ImageSource imagemSourceConfiguracaoTrue;
        ImageSource imagemSourceNavegacaoTrue;
        ImageSource imagemSourceOperacaoFalse;
        ImageSource imagemSourceConfiguracaoFalse;
        ImageSource imagemSourceNavegacaoFalse;

        public EstadoTelaRootImageConverter()
        {
            // Has to exist before any path setter runs, because each setter calls it. Properties
            // set on the instance after construction can rely on this.
            converter = new StringToImageSourceConverter();
        }

        public string ImagemOperacaoTrue
        {
            get => imagemOperacaoTrue;
            set
            {
                imagemOperacaoTrue = value;
                // The path is converted once, here. Assigning a new path replaces the cached
                // source, and later conversions return the new one.
                imagemSourceOperacaoTrue = (ImageSource)converter.Convert(value, typeof(ImageSource), null, null);
            }
        }
        public string ImagemConfiguracaoTrue
        {
            get => imagemConfiguracaoTrue;
            set
            {
                imagemConfiguracaoTrue = value;
                imagemSourceConfiguracaoTrue = (ImageSource)converter.Convert(value, typeof(ImageSource), null, null);
            }
        }
        public string ImagemNavegacaoTrue
        {
            get => imagemNavegacaoTrue;
            set
            {
                imagemNavegacaoTrue = value;
                imagemSourceNavegacaoTrue = (ImageSource)converter.Convert(value, typeof(ImageSource), null, null);
            }
        }
        public string ImagemOperacaoFalse
        {
            get => imagemOperacaoFalse;
            set
            {
                imagemOperacaoFalse = value;
                imagemSourceOperacaoFalse = (ImageSource)converter.Convert(value, typeof(ImageSource), null, null);
            }
        }
        public string ImagemConfiguracaoFalse
        {
            get => imagemConfiguracaoFalse;
            set
            {
                imagemConfiguracaoFalse = value;
                imagemSourceConfiguracaoFalse = (ImageSource)converter.Convert(value, typeof(ImageSource), null, null);
            }
        }
        public string ImagemNavegacaoFalse
        {
            get => imagemNavegacaoFalse;
            set
            {
                imagemNavegacaoFalse = value;
                imagemSourceNavegacaoFalse = (ImageSource)converter.Convert(value, typeof(ImageSource), null, null);
            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value and parameter must both be boxed EnumTelaRoot values and the target must
            // be exactly ImageSource.
            if (targetType == typeof(ImageSource) && value is EnumTelaRoot enumTelaRoot && parameter is EnumTelaRoot parameterEnumTelaRoot)
            {
                switch (parameterEnumTelaRoot)
                {
                    case EnumTelaRoot.OPERACAO:
                        // Example: value NAVEGACAO with parameter OPERACAO is unequal, so
                        // imagemSourceOperacaoFalse is returned.
                        return (enumTelaRoot == parameterEnumTelaRoot) ? imagemSourceOperacaoTrue : imagemSourceOperacaoFalse;

                    case EnumTelaRoot.CONFIGURACAO:
                        return (enumTelaRoot == parameterEnumTelaRoot) ? imagemSourceConfiguracaoTrue : imagemSourceConfiguracaoFalse;

                    case EnumTelaRoot.NAVEGACAO:
                        return (enumTelaRoot == parameterEnumTelaRoot) ? imagemSourceNavegacaoTrue : imagemSourceNavegacaoFalse;
                }

                // Only reached for a parameter value outside the three handled members.
                return imagemSourceOperacaoTrue;
            }

            // Returns a bare object, not an ImageSource, when any input check fails.
            return new object();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
