/*
 * Seedling sensor popup whose one option opens the advanced sensor popup as a nested popup,
 * keeping EstadoBtnConfiguracaoAvancada pressed until that run completes; back comes from
 * PopUpViewModel.
 */
using System.Windows.Input;
using Georeferencing.Core.Estados;
using Solribex.Presentation.View;
using Solribex.Presentation.View.UseCase;
using Void = Solribex.Void;

namespace Georeferencing.Core.ViewModel.PopUp
{
    public class SensorMudaPopUpViewModel : PopUpViewModel
    {
        public SensorMudaPopUpViewModel(NavigationController navigationController, Presenter<Void, Void> sensorMudaAvancadoPopUp)
            : base(navigationController)
        {
            BtnConfiguracaoAvancadaSensor = Opcao(estado => EstadoBtnConfiguracaoAvancada = estado,
                () => NavigationController.RunAsync(sensorMudaAvancadoPopUp, Void.Instance, NavigationAction.Popup));
        }

        public EstadosDoBotao EstadoBtnConfiguracaoAvancada { get; private set; }

        public ICommand BtnConfiguracaoAvancadaSensor { get; }
    }
}
