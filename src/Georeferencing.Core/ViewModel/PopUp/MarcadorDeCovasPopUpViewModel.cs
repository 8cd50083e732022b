/*
 * Pit marker popup whose one option opens the advanced popup as a nested popup, keeping
 * EstadoBtnConfiguracaoAvancada pressed until that run completes; back comes from PopUpViewModel.
 */
using System.Windows.Input;
using Georeferencing.Core.Estados;
using Solribex.Presentation.View;
using Solribex.Presentation.View.UseCase;
using Void = Solribex.Void;

namespace Georeferencing.Core.ViewModel.PopUp
{
    public class MarcadorDeCovasPopUpViewModel : PopUpViewModel
    {
        public MarcadorDeCovasPopUpViewModel(NavigationController navigationController, Presenter<Void, Void> marcadorDeCovasAvancadoPopUp)
            : base(navigationController)
        {
            // The run is awaited inside Opcao, so only the end of the nested popup's run resets
            // the state to normal.
            BtnConfiguracaoMarcadorDeCovasAvancado = Opcao(estado => EstadoBtnConfiguracaoAvancada = estado,
                () => NavigationController.RunAsync(marcadorDeCovasAvancadoPopUp, Void.Instance, NavigationAction.Popup));
        }

        public EstadosDoBotao EstadoBtnConfiguracaoAvancada { get; private set; }

        public ICommand BtnConfiguracaoMarcadorDeCovasAvancado { get; }
    }
}
