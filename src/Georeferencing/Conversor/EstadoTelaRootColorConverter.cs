using Georeferencing.Core.Estados;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Georeferencing.Conversor
{
    public class EstadoTelaRootColorConverter : IValueConverter
    {
        private string corOperacaoTrue = string.Empty;
        private string corConfiguracaoTrue = string.Empty;
        private string corNavegacaoTrue = string.Empty;
        private string corOperacaoFalse = string.Empty;
        private string corConfiguracaoFalse = string.Empty;
        private string corNavegacaoFalse = string.Empty;

        public string CorOperacaoTrue { get => corOperacaoTrue; set => corOperacaoTrue = value; }
        public string CorConfiguracaoTrue { get => corConfiguracaoTrue; set => corConfiguracaoTrue = value; }
        public string CorNavegacaoTrue { get => corNavegacaoTrue; set => corNavegacaoTrue = value; }
        public string CorOperacaoFalse { get => corOperacaoFalse; set => corOperacaoFalse = value; }
        public string CorConfiguracaoFalse { get => corConfiguracaoFalse; set => corConfiguracaoFalse = value; }
        public string CorNavegacaoFalse { get => corNavegacaoFalse; set => corNavegacaoFalse = value; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType == typeof(Color) && value is EnumTelaRoot enumTelaRoot && parameter is EnumTelaRoot parameterEnumTelaRoot)
            {
                switch (enumTelaRoot)
                {
                    case EnumTelaRoot.OPERACAO:
                        return (enumTelaRoot == parameterEnumTelaRoot) ? corOperacaoTrue : corOperacaoFalse;
                        
                    case EnumTelaRoot.CONFIGURACAO:
                        return (enumTelaRoot == parameterEnumTelaRoot) ? corConfiguracaoTrue : corConfiguracaoFalse;
                        
                    case EnumTelaRoot.NAVEGACAO:
                        return (enumTelaRoot == parameterEnumTelaRoot) ? corNavegacaoTrue : corNavegacaoFalse;
                }

                return corOperacaoTrue;
            }

            return new object();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
