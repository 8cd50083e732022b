/*
 * Advanced popup for the seedling sensor with one address option: it edits the SensorDeMudas
 * address on the shared screen and calls Confirmar right after, keeping
 * EstadoBtnConfiguracaoEndereco pressed meanwhile.
 */
using System.Windows.Input;
using Georeferencing.Core.Estados;
using Georeferencing.Core.ViewModel.MultiExibicoes;
using Solribex.Presentation.View;
using Solribex.Presentation.View.UseCase;
using Void = Solribex.Void;

namespace Georeferencing.Core.ViewModel.PopUp
{
    public class SensorMudaAvancadoPopUpViewModel : PopUpViewModel
    {
        public SensorMudaAvancadoPopUpViewModel(
            NavigationController navigationController,
            ControladorDePlantioViewModel controladorDePlantioViewModel,
            PresenterBase<TelaMultiExibicoesViewModel, Void, Void> telaEndereco)
            : base(navigationController)
        {
            // Despite the command's name, this edits the address of
            // EnumTipoControlador.SensorDeMudas.
            BtnConfiguracaoDeEnderecoDoMarcador = Opcao(estado => EstadoBtnConfiguracaoEndereco = estado, async () =>
            {
                await controladorDePlantioViewModel.EditarEnderecoAsync(EnumTipoControlador.SensorDeMudas, NavigationController, telaEndereco);
                controladorDePlantioViewModel.Confirmar();
            });
        }

        public EstadosDoBotao EstadoBtnConfiguracaoEndereco { get; private set; }

        public ICommand BtnConfiguracaoDeEnderecoDoMarcador { get; }
    }
}
