/*
 * Subclasses hand Opcao a setter for their own state property, so one static helper can drive any
 * number of buttons, and the weaving raises a change each time the state is set.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Georeferencing.Core.Estados;
using PropertyChanged;
using Solribex.Presentation.View;
using Solribex.Validation;
using Xamarin.Forms;
using Void = Solribex.Void;

namespace Georeferencing.Core.ViewModel.PopUp
{
    /// <summary>Base dos popups: voltar encerra o popup; uma opção fica pressionada enquanto o seu destino executa.</summary>
    [AddINotifyPropertyChangedInterface]
    public abstract class PopUpViewModel : PresentationModelBase<Void, Void>
    {
        protected PopUpViewModel(NavigationController navigationController)
        {
            NavigationController = Requires.NotNull(navigationController, nameof(navigationController));
            BtnVoltar = new Command(() => Finalizar(Void.Instance));
        }

        public NavigationController NavigationController { get; }

        public ICommand BtnVoltar { get; }

        /// <summary>
        /// Pressed is set before awaiting and normal only after the awaited task completes; e.g. a
        /// nested popup keeps its opener's button pressed until its run ends.
        /// </summary>
        protected static ICommand Opcao(Action<EstadosDoBotao> definirEstado, Func<Task> destino) => new Command(async () =>
        {
            definirEstado(EstadosDoBotao.EstadoPressiondado);
            await destino();
            definirEstado(EstadosDoBotao.EstadoNormal);
        });
    }
}
