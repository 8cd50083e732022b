/*
 * Builds the app's object graph by hand and shows it. One navigation controller and one
 * planting-controller view model are created once and passed into many view models, so they share
 * that state. Each constructor takes objects that already exist, so the creation order follows
 * those dependencies. The root page is then set as the main page and its presenter is started.
 */
using Georeferencing.Core.ViewModel;
using Georeferencing.Core.ViewModel.Configuracao;
using Georeferencing.Core.ViewModel.MultiExibicoes;
using Georeferencing.Core.ViewModel.PopUp;
using Georeferencing.Traducao;
using Georeferencing.View;
using Georeferencing.View.Configuracao;
using Georeferencing.View.MultiExibicoes;
using Georeferencing.View.PopUp;
using Solribex.AplicationServices;
using Solribex.Maquina.Controlador;
using Solribex.Presentation.View;
using Xamarin.Forms;

namespace Georeferencing
{
    public partial class App : Application
    {

        public App()
        {
            InitializeComponent();

            var navegacao = new NavigationController();
            var controladorDePlantio = new ControladorDePlantioViewModel(new ControladorDePlantio());
            // The address display screen is shared by the configuration view model and both
            // advanced pop-ups. The dose screen built later is a separate instance with its own
            // text list.
            var telaEndereco = new TelaMultiExibicoes(new TelaMultiExibicoesViewModel(ListaTextos.TelaMultiExibicoesEndereco));
            var configuracaoDoAplicativo = new ConfiguracaoDoAplicativo(new ConfiguracaoDoAplicativoViewModel(navegacao, controladorDePlantio, telaEndereco));
            var sistemaPopUp = new SistemaPopUp(new SistemaPopUpViewModel(navegacao, new InformacaoSistema(new InformacaoSistemaViewModel()), configuracaoDoAplicativo));
            // The advanced marker pop-up is built first because the basic marker pop-up's view
            // model takes it as an argument. The sensor pop-ups follow the same order.
            var marcadorDeCovasAvancadoPopUp = new MarcadorDeCovasAvancadoPopUp(
                new MarcadorDeCovasAvancadoPopUpViewModel(navegacao, controladorDePlantio, configuracaoDoAplicativo, telaEndereco));
            var marcadorDeCovasPopUp = new MarcadorDeCovasPopUp(new MarcadorDeCovasPopUpViewModel(navegacao, marcadorDeCovasAvancadoPopUp));
            var sensorMudaAvancadoPopUp = new SensorMudaAvancadoPopUp(new SensorMudaAvancadoPopUpViewModel(navegacao, controladorDePlantio, telaEndereco));
            var sensorMudaPopUp = new SensorMudaPopUp(new SensorMudaPopUpViewModel(navegacao, sensorMudaAvancadoPopUp));
            var telaDoseTeorica = new TelaMultiExibicoes(new TelaMultiExibicoesViewModel(ListaTextos.TelaMultiExibicoesDoseTeorica));
            // Root gets the pop-ups through its view model. It also gets them directly, including
            // the two advanced ones that its view model does not receive.
            var root = new Root(
                new RootViewModel(navegacao, controladorDePlantio, new SessaoUsuario(), sistemaPopUp, marcadorDeCovasPopUp, sensorMudaPopUp, telaDoseTeorica),
                sistemaPopUp, marcadorDeCovasPopUp, sensorMudaPopUp, sensorMudaAvancadoPopUp, marcadorDeCovasAvancadoPopUp);

            this.MainPage = root;
            // The root page is its own presenter. Initialization is called only after that
            // assignment.
            root.SetPresenter(root);
            root.InicializarPresenter();
        }
    }
}
