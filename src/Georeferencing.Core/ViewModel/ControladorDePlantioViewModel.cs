/*
 * Keeps the planting controller's configuration as editable copies that reach the controller only
 * through Confirmar and are reloaded from it by Cancelar, and mirrors the controller's events into
 * bindable properties. The constructor subscribes to the controller's cova, marker and message
 * events and builds the start/stop command. It then calls Cancelar so the copies start from the
 * controller's current configuration. Configuracao picks the copy for a controller type, and
 * EditarAsync on the multi-display screen changes that copy's address until the next Confirmar or
 * Cancelar.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Georeferencing.Core.Estados;
using Georeferencing.Core.Model;
using Georeferencing.Core.ViewModel.MultiExibicoes;
using PropertyChanged;
using Solribex.Maquina.Controlador;
using Solribex.Maquina.Controlador.TiposControlador.Mensagens;
using Solribex.Presentation.View;
using Solribex.Presentation.View.UseCase;
using Solribex.Validation;
using Xamarin.Forms;
using Void = Solribex.Void;

namespace Georeferencing.Core.ViewModel
{
    /// <summary>
    /// O controlador de plantio do trator: a configuração aplicada e as cópias editáveis (clones), o liga/desliga,
    /// as covas marcadas e o estado do marcador que ele informa, e o estado do GPS.
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class ControladorDePlantioViewModel
    {
        public ControladorDePlantioViewModel(ControladorDePlantio controlador)
        {
            Controlador = Requires.NotNull(controlador, nameof(controlador));
            // These handlers only assign properties, and the PropertyChanged attribute turns each
            // assignment into a change notification for the bound screen; the count is changed
            // nowhere else, so it only grows.
            controlador.CovaMarcada += (s, estado) => QuantidadeDeCovasMarcadas++;
            controlador.MarcadorAcionado += (s, acionado) => MarcadorAcionado = acionado;
            // Only StatusSensorPosicao messages are used; any other message returns early, leaving
            // the GPS properties at their last values.
            controlador.MensagemRecebida += (s, mensagem) =>
            {
                if (!(mensagem is StatusSensorPosicao gps))
                    return;
                StatusSensorPosicao = gps;
                PosicaoGPS = (gps.Latitude, gps.Longitude);
                PosicaoGPSHeading = gps.Heading;
                Velocidade = gps.Velocidade;
            };
            IniciarPararControladorDePlantio = new Command(() =>
            {
                if (EstaFuncionando)
                    controlador.Parar();
                else
                    controlador.Iniciar();
                // The flag is read back from controlador.Ligado instead of being flipped, so if
                // Iniciar or Parar leaves the controller in another state, the flag follows the
                // controller.
                EstaFuncionando = controlador.Ligado;
            });
            // Without this call the clones would stay null and TipoControlador at its default
            // until the first Cancelar.
            Cancelar();
        }

        public ControladorDePlantio Controlador { get; }

        #region Configuração
        public EnumTipoControlador TipoControlador { get; private set; }

        public EnumTipoControlador TipoControladorClone { get; set; }

        public List<string> ListaTipoDeControlador { get; } = Enum.GetNames(typeof(EnumTipoControlador)).ToList();

        /// <summary>
        /// Index i maps to enum value i, so it matches the position in ListaTipoDeControlador only
        /// when the members are numbered 0, 1, 2… in declaration order.
        /// </summary>
        public int IndexTipoControlador
        {
            get => (int)TipoControladorClone;
            set => TipoControladorClone = (EnumTipoControlador)value;
        }

        public MarcadorDeCovas MarcadorDeCovasClone { get; private set; }

        public SensorDeMudas SensorDeMudasClone { get; private set; }

        /// <summary>
        /// Any type other than SensorDeMudas gets the marker copy.
        /// </summary>
        public ConfiguracaoDoControlador Configuracao(EnumTipoControlador tipo) =>
            tipo == EnumTipoControlador.SensorDeMudas ? SensorDeMudasClone : MarcadorDeCovasClone;

        /// <summary>Aplica os clones ao controlador.</summary>
        public void Confirmar()
        {
            // TipoControlador changes only after all three Configurar calls, so if one throws, the
            // applied type stays as it was.
            Controlador.Configurar(TipoControladorClone);
            Controlador.Configurar(MarcadorDeCovasClone.Clone<MarcadorDeCovas>());
            Controlador.Configurar(SensorDeMudasClone.Clone<SensorDeMudas>());
            TipoControlador = TipoControladorClone;
        }

        /// <summary>Descarta os clones: voltam a ser a configuração do controlador.</summary>
        public void Cancelar()
        {
            TipoControladorClone = TipoControlador = Controlador.Configuracao<EnumTipoControlador>();
            // When the controller has no MarcadorDeCovas yet, the copy starts from the defaults (2
            // m between covas, 500 ms activation).
            MarcadorDeCovasClone = (Controlador.Configuracao<MarcadorDeCovas>() ?? new MarcadorDeCovas()).Clone<MarcadorDeCovas>();
            SensorDeMudasClone = (Controlador.Configuracao<SensorDeMudas>() ?? new SensorDeMudas()).Clone<SensorDeMudas>();
        }

        /// <summary>Edita na tela de multi exibições o endereço eletrônico do clone do tipo dado.</summary>
        public async Task EditarEnderecoAsync(EnumTipoControlador tipo, NavigationController navegacao, PresenterBase<TelaMultiExibicoesViewModel, Void, Void> tela)
        {
            var configuracao = Configuracao(tipo);
            // The copy is chosen before the await, so if Cancelar replaces the copies while the
            // screen is open, the edited address lands in the discarded one.
            configuracao.EnderecoEletronico = (int)await TelaMultiExibicoesViewModel.EditarAsync(navegacao, tela, configuracao.EnderecoEletronico);
        }
        #endregion

        #region Operação
        /// <summary>
        /// Set only by the start/stop command, from controlador.Ligado after each run; controller
        /// events do not refresh it.
        /// </summary>
        public bool EstaFuncionando { get; private set; }

        public ICommand IniciarPararControladorDePlantio { get; }

        public int QuantidadeDeCovasMarcadas { get; private set; }

        public bool MarcadorAcionado { get; private set; }
        #endregion

        #region GPS
        public StatusSensorPosicao StatusSensorPosicao { get; private set; }

        /// <summary>
        /// Stays (0, 0) until the first StatusSensorPosicao message arrives.
        /// </summary>
        public (double Latitude, double Longitude) PosicaoGPS { get; private set; }

        public double PosicaoGPSHeading { get; private set; }

        public double Velocidade { get; private set; }
        #endregion
    }
}
