/*
 * Titled single-value editor whose Valor string is written and read by its caller. Iniciar
 * snapshots Valor when a run starts, back restores that snapshot, and EditarAsync wraps the whole
 * round trip for a double on the presenter's single model: it seeds Valor, runs the screen modally
 * and parses what is left.
 */
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Input;
using PropertyChanged;
using Solribex.Presentation.View;
using Solribex.Presentation.View.UseCase;
using Xamarin.Forms;
using Void = Solribex.Void;

namespace Georeferencing.Core.ViewModel.MultiExibicoes
{
    /// <summary>Edição de um valor com título: confirmar o mantém, voltar devolve o valor de entrada.</summary>
    [AddINotifyPropertyChangedInterface]
    public class TelaMultiExibicoesViewModel : PresentationModelBase<Void, Void>
    {
        private string valorInicial;

        public TelaMultiExibicoesViewModel(string titulo)
        {
            Titulo = titulo;
            BtnConfirmar = new Command(() => Finalizar(Void.Instance));
            BtnVoltar = new Command(() =>
            {
                Valor = valorInicial;
                Finalizar(Void.Instance);
            });
        }

        public string Titulo { get; }

        public string Valor { get; set; }

        public ICommand BtnConfirmar { get; }

        public ICommand BtnVoltar { get; }

        /// <summary>
        /// Valor must be set before the run starts, since this snapshot is what back restores.
        /// </summary>
        protected override void Iniciar(Void entrada) => valorInicial = Valor;

        /// <summary>Edita um número na tela: devolve o valor confirmado, ou o valor dado quando se volta.</summary>
        public static async Task<double> EditarAsync(NavigationController navegacao, PresenterBase<TelaMultiExibicoesViewModel, Void, Void> tela, double valor)
        {
            tela.ModeloApresentacao.Valor = valor.ToString(CultureInfo.InvariantCulture);
            await navegacao.RunAsync(tela, Void.Instance, NavigationAction.Modal);
            // Parsing is invariant with NumberStyles.Float: "2.5" and "1e3" give 2.5 and 1000,
            // while "2,5", "" or plain text fail and return the value passed in.
            return double.TryParse(tela.ModeloApresentacao.Valor, NumberStyles.Float, CultureInfo.InvariantCulture, out double novo) ? novo : valor;
        }
    }
}
