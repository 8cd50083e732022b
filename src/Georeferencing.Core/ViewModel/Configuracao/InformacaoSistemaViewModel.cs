/*
 * System information screen; its only command is back, which finishes it with Void.
 */
using System.Windows.Input;
using Solribex.Presentation.View;
using Xamarin.Forms;
using Void = Solribex.Void;

namespace Georeferencing.Core.ViewModel.Configuracao
{
    public class InformacaoSistemaViewModel : PresentationModelBase<Void, Void>
    {
        public InformacaoSistemaViewModel() => BtnVoltar = new Command(() => Finalizar(Void.Instance));

        public ICommand BtnVoltar { get; }
    }
}
