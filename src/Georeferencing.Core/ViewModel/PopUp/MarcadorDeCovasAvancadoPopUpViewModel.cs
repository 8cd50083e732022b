/*
 * Advanced popup for the pit marker with two options, each kept pressed while its work runs.
 * Control opens the app settings screen modally; address edits the MarcadorDeCovas address on the
 * shared screen and then calls Confirmar at once.
 */
using System.Windows.Input;
using Georeferencing.Core.Estados;
using Georeferencing.Core.ViewModel.MultiExibicoes;
using Solribex.Presentation.View;
using Solribex.Presentation.View.UseCase;
using Void = Solribex.Void;

namespace Georeferencing.Core.ViewModel.PopUp
{
    public class MarcadorDeCovasAvancadoPopUpViewModel : PopUpViewModel
    {
        public MarcadorDeCovasAvancadoPopUpViewModel(
            NavigationController navigationController,
            ControladorDePlantioViewModel controladorDePlantioViewModel,
            Presenter<Void, Void> configuracaoDoAplicativo,
            PresenterBase<TelaMultiExibicoesViewModel, Void, Void> telaEndereco)
            : base(navigationController)
        {
            BtnConfiguracaoDeControleDoMarcador = Opcao(estado => EstadoBtnConfiguracaoControle = estado,
                () => NavigationController.RunAsync(configuracaoDoAplicativo, Void.Instance, NavigationAction.Modal));
            BtnConfiguracaoDeEnderecoDoMarcador = Opcao(estado => EstadoBtnConfiguracaoEndereco = estado, async () =>
            {
                await controladorDePlantioViewModel.EditarEnderecoAsync(EnumTipoControlador.MarcadorDeCovas, NavigationController, telaEndereco);
                // Confirmar runs as soon as the edit returns, so the address is applied with no
                // separate confirm step, as also in the seedling sensor popup.
                controladorDePlantioViewModel.Confirmar();
            });
        }

        public EstadosDoBotao EstadoBtnConfiguracaoControle { get; private set; }

        public ICommand BtnConfiguracaoDeControleDoMarcador { get; }

        public EstadosDoBotao EstadoBtnConfiguracaoEndereco { get; private set; }

        public ICommand BtnConfiguracaoDeEnderecoDoMarcador { get; }
    }
}
