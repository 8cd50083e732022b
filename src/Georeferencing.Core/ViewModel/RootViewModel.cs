/*
 * Main screen model holding running figures for the operation. While the controller works, each
 * PosicaoGPS change of the shared ControladorDePlantioViewModel adds the haversine step to
 * distanciaPercorrida, and each change of QuantidadeDeCovasMarcadas copies that sum into
 * distanciaAteUltimaCova. Atualizar then derives the operation figures from that copied distance,
 * the pit count and the active row spacing. Controller messages feed the angles and radio value,
 * and the commands open popups, edit the theoretical dose or drive the guide.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Input;
using Georeferencing.Core.Estados;
using Georeferencing.Core.ViewModel.MultiExibicoes;
using Georeferencing.View;
using PropertyChanged;
using Solribex.AplicationServices;
using Solribex.Maquina.Controlador.TiposControlador.Mensagens;
using Solribex.Presentation.View;
using Solribex.Presentation.View.Components.XamarinForms;
using Solribex.Presentation.View.UseCase;
using Solribex.Validation;
using Xamarin.Forms;
using Void = Solribex.Void;

namespace Georeferencing.Core.ViewModel
{
    /// <summary>
    /// A tela principal: as abas, os números da operação (calculados do caminho do GPS até a última cova marcada),
    /// os botões da barra direita e dos nós de configuração, e o guia de navegação.
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class RootViewModel : PresentationModelBase<Void, Void>
    {
        private const double MetrosQuadradosPorHectare = 10000;

        /// <summary>
        /// Last GPS fix seen, working or not; null until the first fix, so the first fix adds no
        /// distance.
        /// </summary>
        private (double Latitude, double Longitude)? posicaoAnterior;
        /// <summary>
        /// Metres travelled while working, summed fix to fix over the life of this model.
        /// </summary>
        private double distanciaPercorrida;
        /// <summary>
        /// Value of distanciaPercorrida when the pit count last changed, so the figures stop at the
        /// last marked pit instead of the current position.
        /// </summary>
        private double distanciaAteUltimaCova;

        public RootViewModel(
            NavigationController navigationController,
            ControladorDePlantioViewModel controladorDePlantioViewModel,
            SessaoUsuario sessaoUsuario,
            Presenter<Void, Void> sistemaPopUp,
            Presenter<Void, Void> marcadorDeCovasPopUp,
            Presenter<Void, Void> sensorMudaPopUp,
            PresenterBase<TelaMultiExibicoesViewModel, Void, Void> telaDoseTeorica)
        {
            NavigationController = Requires.NotNull(navigationController, nameof(navigationController));
            ControladorDePlantioViewModel = Requires.NotNull(controladorDePlantioViewModel, nameof(controladorDePlantioViewModel));
            SessaoUsuario = Requires.NotNull(sessaoUsuario, nameof(sessaoUsuario));
            var controlador = controladorDePlantioViewModel.Controlador;

            // The parameter must be a boxed EnumTelaRoot; a string from markup would throw
            // InvalidCastException.
            BtnAlterarTela = new Command(tela => TelaAtual = (EnumTelaRoot)tela);
            // Starts from the clone's pit spacing, so the theoretical dose is the distance between
            // pits in metres.
            DoseTeorica = controladorDePlantioViewModel.MarcadorDeCovasClone.DistanciaEntreCovasEmMetros;
            BtnDoseTeorica = new Command(async () =>
            {
                DoseTeorica = await TelaMultiExibicoesViewModel.EditarAsync(NavigationController, telaDoseTeorica, DoseTeorica);
                // The value is written back to the clone and applied with Confirmar; when the
                // entry does not parse, EditarAsync returns the old dose and that same value is
                // confirmed again.
                ControladorDePlantioViewModel.MarcadorDeCovasClone.DistanciaEntreCovasEmMetros = DoseTeorica;
                ControladorDePlantioViewModel.Confirmar();
            });
            // CanExecute reads EstaFuncionando; OperacaoEstadoBtnMarcarCova follows the same
            // condition for the button's look.
            BtnMarcarCova = new Command(controlador.MarcarCova, () => ControladorDePlantioViewModel.EstaFuncionando);
            BtnConfiguracaoSistema = new Command(() => NavigationController.RunAsync(sistemaPopUp, Void.Instance, NavigationAction.Popup));
            BtnConfiguracaoMarcadorDeCovas = new Command(() => NavigationController.RunAsync(marcadorDeCovasPopUp, Void.Instance, NavigationAction.Popup));
            BtnConfiguracaoSensor = new Command(async () =>
            {
                // Same pressed-until-done pattern as PopUpViewModel.Opcao, written inline for the
                // sensor popup's run.
                ConfiguracaoEstadoBtnSensor = EstadosDoBotao.EstadoPressiondado;
                await NavigationController.RunAsync(sensorMudaPopUp, Void.Instance, NavigationAction.Popup);
                ConfiguracaoEstadoBtnSensor = EstadosDoBotao.EstadoNormal;
            });
            // Fires the marker for the clone's TempoDeAcionamentoEmMiliSegundos, 500 ms unless it
            // was changed.
            BtnTestarMarcadorDeCovas = new Command(() =>
                controlador.AcionarMarcador(ControladorDePlantioViewModel.MarcadorDeCovasClone.TempoDeAcionamentoEmMiliSegundos));
            // The parameter is a step string parsed invariantly and added to GuideZoom; e.g. "1"
            // then "-0.5" take 0 to 1 and then to 0.5.
            IGuideZoom = new Command(passo => GuideZoom += double.Parse((string)passo, CultureInfo.InvariantCulture));
            // Toggles between Lock and Free; any other mode goes to Lock.
            IGuideModoNavegacao = new Command(() => GuideModoNavegacao = GuideModoNavegacao == ViewMode.Lock ? ViewMode.Free : ViewMode.Lock);

            ((INotifyPropertyChanged)controladorDePlantioViewModel).PropertyChanged += (s, e) => Atualizar(e.PropertyName);
            // Only StatusRover and StatusRtk messages are read; any other message type is ignored.
            controlador.MensagemRecebida += (s, mensagem) =>
            {
                if (mensagem is StatusRover rover)
                {
                    AnguloGuinadaAtual = rover.AnguloGuinada;
                    AnguloInclinacaoAtual = rover.AnguloInclinacao;
                    AnguloRolagemAtual = rover.AnguloRolagem;
                }
                else if (mensagem is StatusRtk rtk)
                    RadioAtual = rtk.Radio;
            };
            // Null matches neither property name, so this only fills the derived figures from the
            // controller's current state.
            Atualizar(null);
        }

        public NavigationController NavigationController { get; }

        public ControladorDePlantioViewModel ControladorDePlantioViewModel { get; }

        public SessaoUsuario SessaoUsuario { get; }

        #region Abas
        public EnumTelaRoot TelaAtual { get; private set; }

        public ICommand BtnAlterarTela { get; }

        /// <summary>Sair da tela principal só é permitido sem operação em andamento.</summary>
        public bool IsBackButtonAllowed => !ControladorDePlantioViewModel.EstaFuncionando;

        /// <summary>Encerra a tela principal.</summary>
        public void BackButtonPressed() => Finalizar(Void.Instance);
        #endregion

        #region Operação
        public double DoseTeorica { get; private set; }

        public double DoseReal { get; private set; }

        public int TotalDeCovas { get; private set; }

        public double CovasPorHectare { get; private set; }

        public double AreaAtual { get; private set; }

        public double ProdutividadeAtual { get; private set; }

        public ICommand BtnDoseTeorica { get; }

        public ICommand BtnMarcarCova { get; }

        public EstadosDoBotao OperacaoEstadoBtnMarcarCova { get; private set; }
        #endregion

        #region Configuração
        public ICommand BtnConfiguracaoSistema { get; }

        public ICommand BtnConfiguracaoMarcadorDeCovas { get; }

        public ICommand BtnConfiguracaoSensor { get; }

        public EstadosDoBotao ConfiguracaoEstadoBtnSensor { get; private set; }

        public ICommand BtnTestarMarcadorDeCovas { get; }

        public double AnguloGuinadaAtual { get; private set; }

        public double AnguloInclinacaoAtual { get; private set; }

        public double AnguloRolagemAtual { get; private set; }

        public double RadioAtual { get; private set; }
        #endregion

        #region Navegação
        public double GuideZoom { get; private set; }

        public ICommand IGuideZoom { get; }

        public ViewMode GuideModoNavegacao { get; private set; }

        public ICommand IGuideModoNavegacao { get; }

        public Perspectiva GuiderPerspectiva { get; set; }
        #endregion

        /// <summary>
        /// Runs on every property change of the shared model and once from the constructor; only
        /// PosicaoGPS and QuantidadeDeCovasMarcadas move the running totals, and all figures below
        /// are recomputed each time.
        /// </summary>
        private void Atualizar(string propriedade)
        {
            var controlador = ControladorDePlantioViewModel;
            if (propriedade == nameof(controlador.PosicaoGPS))
            {
                // Distance counts only while working and from the second fix on; e.g. fixes (0, 0)
                // then (0.001, 0) add about 111.2 m.
                if (controlador.EstaFuncionando && posicaoAnterior.HasValue)
                    distanciaPercorrida += DistanciaEmMetros(posicaoAnterior.Value, controlador.PosicaoGPS);
                // Updated even when stopped, so a step taken while stopped is never counted later.
                posicaoAnterior = controlador.PosicaoGPS;
            }
            if (propriedade == nameof(controlador.QuantidadeDeCovasMarcadas))
                distanciaAteUltimaCova = distanciaPercorrida;

            // Row spacing of the controller type now active, read through Configuracao rather than
            // from the clone.
            double distanciaEntreLinhas = controlador.Configuracao(controlador.TipoControlador).DistanciaEntreLinhasEmMetros;
            TotalDeCovas = controlador.QuantidadeDeCovasMarcadas;
            // Mean metres per pit; e.g. 100 m over 50 pits gives 2 m, and zero pits give 0 instead
            // of a division by zero.
            DoseReal = TotalDeCovas > 0 ? distanciaAteUltimaCova / TotalDeCovas : 0;
            // Hectares up to the last pit; e.g. 100 m × 3 m / 10000 = 0.03 ha.
            AreaAtual = distanciaAteUltimaCova * distanciaEntreLinhas / MetrosQuadradosPorHectare;
            // Pits per hectare from the real spacing; e.g. 10000 / (2 × 3) ≈ 1666.7, and 0 when
            // DoseReal is 0.
            CovasPorHectare = DoseReal > 0 ? MetrosQuadradosPorHectare / (DoseReal * distanciaEntreLinhas) : 0;
            // Velocidade × 1000 × row spacing / 10000, only while working; e.g. 5 with 3 m gives
            // 1.5.
            ProdutividadeAtual = controlador.EstaFuncionando ? controlador.Velocidade * 1000 * distanciaEntreLinhas / MetrosQuadradosPorHectare : 0;
            OperacaoEstadoBtnMarcarCova = controlador.EstaFuncionando ? EstadosDoBotao.EstadoNormal : EstadosDoBotao.EstadoDesabilitado;
        }

        /// <summary>Distância sobre a Terra entre duas posições do GPS (haversine).</summary>
        private static double DistanciaEmMetros((double Latitude, double Longitude) de, (double Latitude, double Longitude) ate)
        {
            const double RaioDaTerraEmMetros = 6371000;
            double Radianos(double graus) => graus * Math.PI / 180;
            double meioSenoLatitude = Math.Sin(Radianos(ate.Latitude - de.Latitude) / 2);
            double meioSenoLongitude = Math.Sin(Radianos(ate.Longitude - de.Longitude) / 2);
            // h is the haversine of the central angle; asin(sqrt(h)) gives half that angle, so
            // doubling it and multiplying by the radius gives the arc in metres.
            double h = meioSenoLatitude * meioSenoLatitude
                + Math.Cos(Radianos(de.Latitude)) * Math.Cos(Radianos(ate.Latitude)) * meioSenoLongitude * meioSenoLongitude;
            return 2 * RaioDaTerraEmMetros * Math.Asin(Math.Sqrt(h));
        }
    }
}
