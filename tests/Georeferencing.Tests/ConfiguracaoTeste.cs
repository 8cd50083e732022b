/*
 * Drives the Configuração tab of the running app through text commands and checks both the screen
 * text and the controller state behind it. Every test starts on that tab, because the constructor
 * taps it after the base class has started the app. Status values arrive as controller messages
 * and must show on screen, popups are checked through the shared PopupNavigation stack, and edits
 * are confirmed or cancelled before they are read back from the controller configuration or the
 * view model clones.
 */
using System.Linq;
using Georeferencing.Core.Estados;
using Georeferencing.Core.Model;
using Georeferencing.View.PopUp;
using Rg.Plugins.Popup.Services;
using Solribex.Maquina.Controlador.TiposControlador.Mensagens;
using Xamarin.Forms;
using Xunit;

namespace Georeferencing.Tests
{
    public class ConfiguracaoTeste : TesteDoAplicativo
    {
        /// <summary>
        /// Runs after the base constructor, so each test below begins on the Configuração screen of
        /// a freshly started app.
        /// </summary>
        public ConfiguracaoTeste() => Executar("tap Configuração");

        [Fact]
        public void Status_MostraGpsRoverERtkDoControlador()
        {
            // Sends one status message of each kind. Yaw, pitch and roll all come from one number,
            // so one argument checks three fields: 1.5 gives 1.50, 2.50 and 3.50 º. The precision
            // value is carried in DecMagnetica as it stands.
            void Mensagens(double velocidade, double precisao, int satelites, double guinada, double radio)
            {
                Controlador.ReceberMensagem(new StatusSensorPosicao { Velocidade = velocidade, DecMagnetica = new Distancia(precisao), NumSatelites = satelites });
                Controlador.ReceberMensagem(new StatusRover { AnguloGuinada = guinada, AnguloInclinacao = guinada + 1, AnguloRolagem = guinada + 2 });
                Controlador.ReceberMensagem(new StatusRtk { Radio = radio });
            }

            Mensagens(4.5, 0.02, 11, 1.5, 42);
            string tela = Tela;
            // The precision 0.02 must appear as 2.00 cm, so the screen scales it by 100. Speed and
            // satellite count appear unchanged.
            Assert.Contains(Seguidas("4.50", "km/h", "2.00", "cm", "11"), tela);
            Assert.Contains(Seguidas("1.50", "º", "2.50", "º", "3.50", "º"), tela);
            Assert.Contains(Seguidas("42.00", "dB"), tela);
            Assert.NotNull(Imagem("Georeferencing.Imagens.icone_precisao.png").Open);

            // A second, different set of values shows that the screen follows each new message
            // instead of keeping the first. A negative yaw of -3 gives -3.00, -2.00 and -1.00 º.
            Mensagens(8, 0.05, 7, -3, 30.5);
            tela = Tela;
            Assert.Contains(Seguidas("8.00", "km/h", "5.00", "cm", "7"), tela);
            Assert.Contains(Seguidas("-3.00", "º", "-2.00", "º", "-1.00", "º"), tela);
            Assert.Contains(Seguidas("30.50", "dB"), tela);
        }

        [Fact]
        public void Sistema_AbreAoLadoDoNoEAbreAsSuasPaginas()
        {
            Assert.Contains(Seguidas("== SistemaPopUp ==", "Sistema", "[Informações do sistema]", "[Configuração do aplicativo]"), Executar("tap frmConfiguracaoSistema"));
            var no = PosicaoNaTela((VisualElement)Plataforma.Encontrar("frmConfiguracaoSistema"));
            var conteudo = PopupNavigation.Instance.PopupStack.Single().Content.Bounds;
            // The popup content's top-left corner must sit at the node's right edge and top, both
            // in screen coordinates built by PosicaoNaTela.
            Assert.Equal((no.X + no.Width, no.Y), (conteudo.X, conteudo.Y));

            string tela = Executar("tap Informações do sistema");
            Assert.Contains(Seguidas("== InformacaoSistema ==", "[Voltar]", "Informações do sistema"), tela);
            Assert.Contains(Seguidas("Número de série", "7232738557952", "Versão do software", "5.25"), tela);
            // Opening a page from the popup also closes the popup, so the stack is empty while the
            // information page is shown. Voltar then leaves that page.
            Assert.Empty(PopupNavigation.Instance.PopupStack);
            Assert.DoesNotContain("InformacaoSistema", Executar("tap Voltar"));

            // The popup was closed above, so it must be opened again before its second entry can
            // be tapped.
            Executar("tap frmConfiguracaoSistema");
            Assert.Contains("== ConfiguracaoDoAplicativo ==", Executar("tap Configuração do aplicativo"));
        }

        [Fact]
        public void Marcador_AvancadoAbreOControleEEditaOEndereco()
        {
            Executar("tap Marcador");
            // Single fails unless exactly one popup is open.
            var marcador = (MarcadorDeCovasPopUp)PopupNavigation.Instance.PopupStack.Single();
            Assert.Contains(Seguidas("== MarcadorDeCovasAvancadoPopUp ==", "Marcador de covas avançado", "[Controle]", "[Endereço]"), Executar("tap Configuração avançada"));
            // While the advanced popup is open, the first popup's Configuração avançada button
            // stays pressed. The enum member is spelled as it stands.
            Assert.Equal(EstadosDoBotao.EstadoPressiondado, marcador.ModeloApresentacao.EstadoBtnConfiguracaoAvancada);

            // Leaving through Controle opens the application configuration and returns that button
            // to normal.
            Assert.Contains("== ConfiguracaoDoAplicativo ==", Executar("tap Controle"));
            Assert.Equal(EstadosDoBotao.EstadoNormal, marcador.ModeloApresentacao.EstadoBtnConfiguracaoAvancada);
            Executar("tap Cancelar");

            // Reopens the whole chain. The address editor shows the current value 1 before
            // editing.
            Assert.Contains(Seguidas("Endereço da eletrônica", "[Confirmar]", ": [1]"), Executar("tap Marcador", "tap Configuração avançada", "tap Endereço"));
            Executar("type 9", "tap Confirmar");
            // Confirming writes the new address into the controller's MarcadorDeCovas
            // configuration.
            Assert.Equal(9, Controlador.Configuracao<MarcadorDeCovas>().EnderecoEletronico);
        }

        [Fact]
        public void TestarMarcador_AcionaOMarcadorPeloTempoConfigurado()
        {
            Executar("tap Testar");
            // While the marker is actuated, the down-arrow image is shown. Esperar waits until the
            // view model reports the marker released, after which the image source shows as "-".
            Assert.Contains("(ImgConfiguracaoSetaParaBaixo: Georeferencing.Imagens.seta_para_baixo.png)", Tela);

            Plataforma.Esperar(() => !Modelo.ControladorDePlantioViewModel.MarcadorAcionado);
            Assert.Contains("(ImgConfiguracaoSetaParaBaixo: -)", Tela);
        }

        [Fact]
        public void Sensor_AvancadoEditaOEnderecoDoSensor()
        {
            // The type command with both names switches the selected controller type from
            // MarcadorDeCovas to SensorDeMudas. After Confirmar, the Sensor node is on screen.
            Executar("tap frmConfiguracaoSistema", "tap Configuração do aplicativo", "type MarcadorDeCovas SensorDeMudas", "tap Confirmar");
            Assert.Contains("[frmSensor Sensor]", Tela);

            Assert.Contains("== SensorMudaPopUp ==", Executar("tap frmSensor"));
            Assert.Equal(EstadosDoBotao.EstadoPressiondado, Modelo.ConfiguracaoEstadoBtnSensor);
            Assert.Contains(Seguidas("Sensor de mudas avançado", "[Endereço]"), Executar("tap Configuração avançada"));
            Executar("tap Endereço", "type 5", "tap Confirmar");

            // Sensor and marker keep separate addresses: setting 5 on the sensor leaves the marker
            // at 1.
            Assert.Equal(5, Controlador.Configuracao<SensorDeMudas>().EnderecoEletronico);
            Assert.Equal(1, Controlador.Configuracao<MarcadorDeCovas>().EnderecoEletronico);
            Assert.Equal(EstadosDoBotao.EstadoNormal, Modelo.ConfiguracaoEstadoBtnSensor);
        }

        [Fact]
        public void ConfiguracaoDoAplicativo_EditaPelaEntradaConfirmaECancela()
        {
            Executar("tap frmConfiguracaoSistema", "tap Configuração do aplicativo");
            Assert.Contains(Seguidas("== EntryEditarDados ==", "[Cancelar]", "Tempo de acionamento (ms)", "[Confirmar]", "entryValor: [500]"),
                Executar("tap Tempo de acionamento (ms)"));
            // The inner Confirmar only changes the value shown on the configuration page.
            Assert.Contains("Tempo de acionamento (ms): [250]", Executar("type 250", "tap Confirmar"));
            // Cancelling the inner editor discards the typed 9 and keeps 3.
            Assert.Contains("Distância entre linhas (m): [3]", Executar("tap Distância entre linhas (m)", "type 9", "tap Cancelar"));
            // Switching to SensorDeMudas adds the sensor field to the page.
            Assert.Contains("Distância entre GPS e sensor (m)", Executar("type MarcadorDeCovas SensorDeMudas"));

            // Only the page's own Confirmar commits the type and the 250 ms to the controller.
            Executar("tap Confirmar");
            Assert.Equal(EnumTipoControlador.SensorDeMudas, Controlador.Configuracao<EnumTipoControlador>());
            Assert.Equal(250, Controlador.Configuracao<MarcadorDeCovas>().TempoDeAcionamentoEmMiliSegundos);

            Assert.Contains("Distância entre linhas (m): [6]",
                Executar("tap frmConfiguracaoSistema", "tap Configuração do aplicativo", "tap Distância entre linhas (m)", "type 6", "tap Confirmar"));
            // Cancelling the page discards every edit made since it opened. That includes the
            // distance 6, already confirmed in its inner editor, and the type switch, so the
            // clones and the controller stay at SensorDeMudas and 3.
            Executar("type SensorDeMudas MarcadorDeCovas", "tap Cancelar");
            Assert.Equal(EnumTipoControlador.SensorDeMudas, Modelo.ControladorDePlantioViewModel.TipoControladorClone);
            Assert.Equal(3, Modelo.ControladorDePlantioViewModel.SensorDeMudasClone.DistanciaEntreLinhasEmMetros);
            Assert.Equal(3, Controlador.Configuracao<SensorDeMudas>().DistanciaEntreLinhasEmMetros);
        }
    }
}
