/*
 * Each option opens its screen modally and, through Opcao, keeps its own state property at pressed
 * until that screen's run completes, so the two buttons are tracked apart; back comes from
 * PopUpViewModel.
 */
using System.Windows.Input;
using Georeferencing.Core.Estados;
using Solribex.Presentation.View;
using Solribex.Presentation.View.UseCase;
using Void = Solribex.Void;

namespace Georeferencing.Core.ViewModel.PopUp
{
    /// <summary>Opções do sistema: informações do sistema e configuração do aplicativo.</summary>
    public class SistemaPopUpViewModel : PopUpViewModel
    {
        public SistemaPopUpViewModel(
            NavigationController navigationController,
            Presenter<Void, Void> informacaoSistema,
            Presenter<Void, Void> configuracaoDoAplicativo)
            : base(navigationController)
        {
            BtnInformacaoSistema = Opcao(estado => EstadoBtnInformacaoSistema = estado,
                () => NavigationController.RunAsync(informacaoSistema, Void.Instance, NavigationAction.Modal));
            BtnConfiguracaoDoAplicativo = Opcao(estado => EstadoBtnConfiguracaoDoAplicativo = estado,
                () => NavigationController.RunAsync(configuracaoDoAplicativo, Void.Instance, NavigationAction.Modal));
        }

        public EstadosDoBotao EstadoBtnInformacaoSistema { get; private set; }

        public ICommand BtnInformacaoSistema { get; }

        public EstadosDoBotao EstadoBtnConfiguracaoDoAplicativo { get; private set; }

        public ICommand BtnConfiguracaoDoAplicativo { get; }
    }
}
