/*
 * Picks one of six settable colors by comparing the bound EnumTelaRoot value with the EnumTelaRoot
 * passed as the converter parameter. The parameter chooses the group (OPERACAO, CONFIGURACAO or
 * NAVEGACAO). Equality with the value chooses that group's True or False color. The colors are
 * plain properties, so they have to be assigned on the converter instance before bindings use it.
 * Any color left unassigned is default(Color).
 */
using Georeferencing.Core.Estados;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Georeferencing.Conversor
{
    public class EstadoTelaRootColorConverter : IValueConverter
    {
        /// <summary>
        /// True colors are returned when the bound value equals the parameter, and False colors
        /// when it does not.
        /// </summary>
        private Color corOperacaoTrue;
        private Color corConfiguracaoTrue;
        private Color corNavegacaoTrue;
        private Color corOperacaoFalse;
        private Color corConfiguracaoFalse;
        private Color corNavegacaoFalse;

        public Color CorOperacaoTrue { get => corOperacaoTrue; set => corOperacaoTrue = value; }
        public Color CorConfiguracaoTrue { get => corConfiguracaoTrue; set => corConfiguracaoTrue = value; }
        public Color CorNavegacaoTrue { get => corNavegacaoTrue; set => corNavegacaoTrue = value; }
        public Color CorOperacaoFalse { get => corOperacaoFalse; set => corOperacaoFalse = value; }
        public Color CorConfiguracaoFalse { get => corConfiguracaoFalse; set => corConfiguracaoFalse = value; }
        public Color CorNavegacaoFalse { get => corNavegacaoFalse; set => corNavegacaoFalse = value; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The parameter must be a boxed EnumTelaRoot. A string ConverterParameter does not
            // match this pattern and ends up at the final return.
            if (targetType == typeof(Color) && value is EnumTelaRoot enumTelaRoot && parameter is EnumTelaRoot parameterEnumTelaRoot)
            {
                switch (parameterEnumTelaRoot)
                {
                    case EnumTelaRoot.OPERACAO:
                        // Example: value CONFIGURACAO with parameter OPERACAO is unequal, so
                        // corOperacaoFalse is returned.
                        return (enumTelaRoot == parameterEnumTelaRoot) ? corOperacaoTrue : corOperacaoFalse;
                        
                    case EnumTelaRoot.CONFIGURACAO:
                        return (enumTelaRoot == parameterEnumTelaRoot) ? corConfiguracaoTrue : corConfiguracaoFalse;
                        
                    case EnumTelaRoot.NAVEGACAO:
                        return (enumTelaRoot == parameterEnumTelaRoot) ? corNavegacaoTrue : corNavegacaoFalse;
                }

                // Only reached when the parameter is an EnumTelaRoot value outside the three
                // handled members.
                return corOperacaoTrue;
            }

            // Returns a bare object rather than a Color when the target type, value or parameter
            // does not match.
            return new object();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
