/*
 * Settings screen for the planting controller, sharing one ControladorDePlantioViewModel with the
 * other screens. Confirm applies pending changes through Confirmar and back drops them through
 * Cancelar; both then finish the screen with Void. The address button opens the shared address
 * screen for the controller type currently chosen on the clone, and leaves keeping or dropping
 * that edit to these two buttons.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Georeferencing.Core.ViewModel.MultiExibicoes;
using PropertyChanged;
using Solribex.Presentation.View;
using Solribex.Presentation.View.UseCase;
using Solribex.Validation;
using Xamarin.Forms;
using Void = Solribex.Void;

namespace Georeferencing.Core.ViewModel.Configuracao
{
    /// <summary>Configuração do controlador de plantio: confirmar aplica os clones ao controlador, voltar os descarta.</summary>
    [AddINotifyPropertyChangedInterface]
    public class ConfiguracaoDoAplicativoViewModel : PresentationModelBase<Void, Void>
    {
        public ConfiguracaoDoAplicativoViewModel(
            NavigationController navigationController,
            ControladorDePlantioViewModel controladorDePlantioViewModel,
            PresenterBase<TelaMultiExibicoesViewModel, Void, Void> telaEndereco)
        {
            NavigationController = Requires.NotNull(navigationController, nameof(navigationController));
            ControladorDePlantioViewModel = Requires.NotNull(controladorDePlantioViewModel, nameof(controladorDePlantioViewModel));
            BtnConfirmar = new Command(async () =>
            {
                ExibirCarregamento = true;
                // Yields once so the bound view can draw the loading indicator before Confirmar
                // runs.
                await Task.Yield();
                ControladorDePlantioViewModel.Confirmar();
                ExibirCarregamento = false;
                Finalizar(Void.Instance);
            });
            BtnVoltar = new Command(() =>
            {
                ControladorDePlantioViewModel.Cancelar();
                Finalizar(Void.Instance);
            });
            // No Confirmar follows here, unlike the popup address buttons, so this screen's
            // confirm or back decides the edit.
            NavegarParaEndereco = new Command(() => ControladorDePlantioViewModel.EditarEnderecoAsync(
                ControladorDePlantioViewModel.TipoControladorClone, NavigationController, telaEndereco));
        }

        public NavigationController NavigationController { get; }

        public ControladorDePlantioViewModel ControladorDePlantioViewModel { get; }

        public bool ExibirCarregamento { get; private set; }

        public ICommand BtnConfirmar { get; }

        public ICommand BtnVoltar { get; }

        public ICommand NavegarParaEndereco { get; }
    }
}
