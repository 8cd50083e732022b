/*
 * Checks the value converters one at a time, each built with distinct property values so that a
 * result shows exactly which property the converter chose. Every conversion goes through Converter
 * with the invariant culture, and image results are compared by the resource name they carry.
 * Besides the expected mapping, each test passes a value of the wrong type to pin down what comes
 * back then: null for most converters, the input itself for BooleanToString. The last class needs
 * the started app, because its colors come from the application resources.
 */
using System;
using System.Globalization;
using Georeferencing.Conversor;
using Georeferencing.Core.Estados;
using Solribex.Maquina.Controlador.TiposControlador.Mensagens.ModuloPlantio.MarcadoresDeCovas.Dados;
using Xamarin.Forms;
using Xunit;

namespace Georeferencing.Tests
{
    public class ConversoresTeste
    {
        /// <summary>
        /// Embedded image resource names shared by the image tests. Because the names differ, each
        /// assertion can tell which property was used.
        /// </summary>
        private const string Pistao = "Georeferencing.Imagens.img_pistao.png";
        private const string Muda = "Georeferencing.Imagens.icone_muda.png";
        private const string Mapa = "Georeferencing.Imagens.icone_mapa_verde.png";
        private static readonly Color Verde = Color.FromHex("#2E7D32");
        private static readonly Color Vermelho = Color.FromHex("#C62828");

        /// <summary>
        /// Calls Convert with the invariant culture, so results do not depend on the machine's
        /// locale. parametro defaults to null for converters that ignore it.
        /// </summary>
        private static object Converter(IValueConverter conversor, object valor, Type tipo, object parametro = null) =>
            conversor.Convert(valor, tipo, parametro, CultureInfo.InvariantCulture);

        /// <summary>
        /// Casts first, so a result of another type fails the test with an invalid cast.
        /// </summary>
        private static string Imagem(object fonte) => ((ImageSource)fonte).Name;

        [Fact]
        public void BooleanToColor_DaACorDeCadaValor()
        {
            var conversor = new BooleanToColorConverter { ColorWhenTrue = Verde, ColorWhenFalse = Vermelho };

            Assert.Equal(Verde, Converter(conversor, true, typeof(Color)));
            Assert.Equal(Vermelho, Converter(conversor, false, typeof(Color)));
            // A non-boolean input gives null rather than either color.
            Assert.Null(Converter(conversor, "sim", typeof(Color)));
        }

        [Fact]
        public void BooleanToImageSource_DaAImagemEmbutidaDeCadaValor()
        {
            var conversor = new BooleanToImageSourceConverter { ImageNameWhenTrue = Pistao, ImageNameWhenFalse = Muda };

            var imagem = (ImageSource)Converter(conversor, true, typeof(ImageSource));
            Assert.Equal(Pistao, imagem.Name);
            // Opening the stream and checking its first byte shows that the name resolves to a
            // real embedded resource, not just a stored string.
            using (var conteudo = imagem.Open())
                Assert.Equal(0x89, conteudo.ReadByte());
            Assert.Equal(Muda, Imagem(Converter(conversor, false, typeof(ImageSource))));
            // The integer 1 is not treated as true: a non-boolean gives null.
            Assert.Null(Converter(conversor, 1, typeof(ImageSource)));
        }

        [Fact]
        public void BooleanToString_DaOTextoDeCadaValor()
        {
            // Only TextWhenTrue is set, and false yields the empty string.
            var conversor = new BooleanToStringConverter { TextWhenTrue = "Ligado" };

            Assert.Equal("Ligado", Converter(conversor, true, typeof(string)));
            Assert.Equal(string.Empty, Converter(conversor, false, typeof(string)));
            // Unlike the other converters, this one returns a non-boolean value unchanged instead
            // of null.
            Assert.Equal(3, Converter(conversor, 3, typeof(string)));
        }

        [Fact]
        public void EnumTipoControladorToBool_ComparaComOParametro()
        {
            var conversor = new EnumTipoControladorToBoolConverter();

            Assert.Equal(true, Converter(conversor, EnumTipoControlador.SensorDeMudas, typeof(bool), EnumTipoControlador.SensorDeMudas));
            Assert.Equal(false, Converter(conversor, EnumTipoControlador.MarcadorDeCovas, typeof(bool), EnumTipoControlador.SensorDeMudas));
            // Matching is by enum value, not by name: the string "SensorDeMudas" gives false.
            Assert.Equal(false, Converter(conversor, "SensorDeMudas", typeof(bool), EnumTipoControlador.SensorDeMudas));
            // ConvertBack of true returns the enum value given as parameter.
            Assert.Equal(EnumTipoControlador.SensorDeMudas, conversor.ConvertBack(true, typeof(EnumTipoControlador), EnumTipoControlador.SensorDeMudas, null));
        }

        [Fact]
        public void EstadoTelaRootColor_DaACorDaAbaSelecionadaOuNao()
        {
            // The six colors all differ, so each equality below pins down a single property.
            var conversor = new EstadoTelaRootColorConverter
            {
                CorOperacaoTrue = Color.FromHex("#010101"), CorOperacaoFalse = Color.FromHex("#020202"),
                CorConfiguracaoTrue = Color.FromHex("#030303"), CorConfiguracaoFalse = Color.FromHex("#040404"),
                CorNavegacaoTrue = Color.FromHex("#050505"), CorNavegacaoFalse = Color.FromHex("#060606"),
            };

            // The parameter picks which tab's color pair is used, and the value decides True or
            // False by comparing with it. For example, value OPERACAO with parameter NAVEGACAO
            // gives CorNavegacaoFalse.
            Assert.Equal(conversor.CorOperacaoTrue, Converter(conversor, EnumTelaRoot.OPERACAO, typeof(Color), EnumTelaRoot.OPERACAO));
            Assert.Equal(conversor.CorNavegacaoFalse, Converter(conversor, EnumTelaRoot.OPERACAO, typeof(Color), EnumTelaRoot.NAVEGACAO));
            Assert.Equal(conversor.CorConfiguracaoTrue, Converter(conversor, EnumTelaRoot.CONFIGURACAO, typeof(Color), EnumTelaRoot.CONFIGURACAO));
            Assert.Equal(conversor.CorOperacaoFalse, Converter(conversor, EnumTelaRoot.CONFIGURACAO, typeof(Color), EnumTelaRoot.OPERACAO));
            Assert.Equal(conversor.CorNavegacaoTrue, Converter(conversor, EnumTelaRoot.NAVEGACAO, typeof(Color), EnumTelaRoot.NAVEGACAO));
            Assert.Equal(conversor.CorConfiguracaoFalse, Converter(conversor, EnumTelaRoot.NAVEGACAO, typeof(Color), EnumTelaRoot.CONFIGURACAO));
            // A string parameter is not handed back as the result.
            Assert.IsNotType<string>(Converter(conversor, EnumTelaRoot.OPERACAO, typeof(Color), "OPERACAO"));
        }

        [Fact]
        public void EstadoTelaRootImage_DaAImagemDaAbaPeloParametro()
        {
            var conversor = new EstadoTelaRootImageConverter
            {
                ImagemOperacaoTrue = Pistao, ImagemOperacaoFalse = Muda,
                ImagemConfiguracaoTrue = Muda, ImagemConfiguracaoFalse = Mapa,
                ImagemNavegacaoTrue = Mapa, ImagemNavegacaoFalse = Pistao,
            };

            // Same scheme as the color converter. Value NAVEGACAO with parameter OPERACAO gives
            // ImagemOperacaoFalse, which is Muda. Value CONFIGURACAO with parameter NAVEGACAO
            // gives ImagemNavegacaoFalse, which is Pistao.
            Assert.Equal(Pistao, Imagem(Converter(conversor, EnumTelaRoot.OPERACAO, typeof(ImageSource), EnumTelaRoot.OPERACAO)));
            Assert.Equal(Muda, Imagem(Converter(conversor, EnumTelaRoot.NAVEGACAO, typeof(ImageSource), EnumTelaRoot.OPERACAO)));
            Assert.Equal(Muda, Imagem(Converter(conversor, EnumTelaRoot.CONFIGURACAO, typeof(ImageSource), EnumTelaRoot.CONFIGURACAO)));
            Assert.Equal(Mapa, Imagem(Converter(conversor, EnumTelaRoot.OPERACAO, typeof(ImageSource), EnumTelaRoot.CONFIGURACAO)));
            Assert.Equal(Mapa, Imagem(Converter(conversor, EnumTelaRoot.NAVEGACAO, typeof(ImageSource), EnumTelaRoot.NAVEGACAO)));
            Assert.Equal(Pistao, Imagem(Converter(conversor, EnumTelaRoot.CONFIGURACAO, typeof(ImageSource), EnumTelaRoot.NAVEGACAO)));
            // A boolean value is not a tab, so no image source is produced.
            Assert.IsNotType<ImageSource>(Converter(conversor, true, typeof(ImageSource), EnumTelaRoot.OPERACAO));
        }

        [Fact]
        public void EstadosDoBotaoToBgColor_DaACorDeCadaEstado()
        {
            // Each button state gets its own distinct color.
            var conversor = new EstadosDoBotaoToBgColorConverter
            {
                CorEstadoNormal = Color.FromHex("#010101"), CorEstadoAtencao = Color.FromHex("#020202"),
                CorEstadoDesabilitado = Color.FromHex("#030303"), CorEstadoErro = Color.FromHex("#040404"),
                CorEstadoPressionado = Color.FromHex("#050505"),
            };

            Assert.Equal(conversor.CorEstadoNormal, Converter(conversor, EstadosDoBotao.EstadoNormal, typeof(Color)));
            Assert.Equal(conversor.CorEstadoAtencao, Converter(conversor, EstadosDoBotao.EstadoAtencao, typeof(Color)));
            Assert.Equal(conversor.CorEstadoDesabilitado, Converter(conversor, EstadosDoBotao.EstadoDesabilitado, typeof(Color)));
            Assert.Equal(conversor.CorEstadoErro, Converter(conversor, EstadosDoBotao.EstadoErro, typeof(Color)));
            // EstadoPressiondado is the enum member's own spelling.
            Assert.Equal(conversor.CorEstadoPressionado, Converter(conversor, EstadosDoBotao.EstadoPressiondado, typeof(Color)));
            // A value of a different enum type gives null.
            Assert.Null(Converter(conversor, EnumTelaRoot.OPERACAO, typeof(Color)));
        }

        [Fact]
        public void EstadosDoBotaoToImage_DaAImagemDeCadaEstado()
        {
            var conversor = new EstadosDoBotaoToImageConverter
            {
                PathImageEstadoNormal = Pistao, PathImageAtencao = Muda, PathImageDesabilitado = Mapa,
                PathImageErro = "Georeferencing.Imagens.icone_radio.png", PathImagePressionado = "Georeferencing.Imagens.icone_guia.png",
            };

            Assert.Equal(Pistao, Imagem(Converter(conversor, EstadosDoBotao.EstadoNormal, typeof(ImageSource))));
            Assert.Equal(Muda, Imagem(Converter(conversor, EstadosDoBotao.EstadoAtencao, typeof(ImageSource))));
            Assert.Equal(Mapa, Imagem(Converter(conversor, EstadosDoBotao.EstadoDesabilitado, typeof(ImageSource))));
            Assert.Equal(conversor.PathImageErro, Imagem(Converter(conversor, EstadosDoBotao.EstadoErro, typeof(ImageSource))));
            Assert.Equal(conversor.PathImagePressionado, Imagem(Converter(conversor, EstadosDoBotao.EstadoPressiondado, typeof(ImageSource))));
            // A string holding a state's name is not parsed, and the result is null.
            Assert.Null(Converter(conversor, "EstadoNormal", typeof(ImageSource)));
        }
    }

    /// <summary>
    /// Derives from TesteDoAplicativo because the expected colors are the Verde and Vermelho
    /// entries of the running application's resources, which exist only once the base constructor
    /// has started the app.
    /// </summary>
    public class ConversorComAsCoresDoAplicativoTeste : TesteDoAplicativo
    {
        [Fact]
        public void EstadoMarcadorDeCovaToColor_ProvisorioEVerdeEOResto_Vermelho()
        {
            var conversor = new EstadoMarcadorDeCovaToColorConverter();
            var verde = Plataforma.Aplicativo.Resources["Verde"];
            var vermelho = Plataforma.Aplicativo.Resources["Vermelho"];
            // No parameter is used here, so null is passed.
            object Cor(object estado) => conversor.Convert(estado, typeof(Color), null, CultureInfo.InvariantCulture);

            // Only Provisorio maps to green. Every other state, and even a non-state value such as
            // true, maps to red.
            Assert.Equal(verde, Cor(EstadoDoMarcadorDeCovas.Provisorio));
            Assert.Equal(vermelho, Cor(EstadoDoMarcadorDeCovas.Definitivo));
            Assert.Equal(vermelho, Cor(EstadoDoMarcadorDeCovas.ProvisorioManual));
            Assert.Equal(vermelho, Cor(EstadoDoMarcadorDeCovas.DefinitivoManual));
            Assert.Equal(vermelho, Cor(true));
        }
    }
}
