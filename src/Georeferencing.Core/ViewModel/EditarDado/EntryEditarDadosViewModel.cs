/*
 * The view edits ValorBindado as an untyped object, and the two commands turn either it or the
 * saved input into TOut when finishing.
 */
using System.Windows.Input;
using PropertyChanged;
using Solribex.Presentation.View;
using Solribex.Validation;
using Xamarin.Forms;

namespace Georeferencing.Core.ViewModel.EditarDado
{
    /// <summary>Edição de um dado: começa no valor de entrada; confirmar devolve o valor editado, voltar devolve a entrada.</summary>
    [AddINotifyPropertyChangedInterface]
    public class EntryEditarDadosViewModel<TIn, TOut> : PresentationModelBase<TIn, TOut>
    {
        private TIn entrada;

        public EntryEditarDadosViewModel(NavigationController navigationController)
        {
            NavigationController = Requires.NotNull(navigationController, nameof(navigationController));
            // ValorBindado must hold a TOut when confirming; e.g. a string left there by a text
            // binding while TOut is double throws InvalidCastException.
            BtnConfirmar = new Command(() => Finalizar((TOut)ValorBindado));
            // The detour through object lets the compiler accept a cast between two unrelated type
            // parameters; at run time the input must already be a TOut.
            BtnVoltar = new Command(() => Finalizar((TOut)(object)entrada));
        }

        public NavigationController NavigationController { get; }

        public object ValorBindado { get; set; }

        public ICommand BtnConfirmar { get; }

        public ICommand BtnVoltar { get; }

        protected override void Iniciar(TIn entrada)
        {
            this.entrada = entrada;
            ValorBindado = entrada;
        }
    }
}
