/*
 * Xamarin.Forms page that acts as the presenter for its view model. The constructor stores the
 * view model and makes it the binding context, and RunAsync hands its work straight to the view
 * model.
 */
using Georeferencing.Core.ViewModel.MultiExibicoes;
using Solribex;
using Solribex.Presentation.View;
using Solribex.Presentation.View.UseCase;
using Xamarin.Forms.Xaml;

namespace Georeferencing.View.MultiExibicoes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TelaMultiExibicoes : Xamarin.Forms.ContentPage, PresenterBase<TelaMultiExibicoesViewModel, Void, Void>
    {
        public TelaMultiExibicoesViewModel ModeloApresentacao { get; }

        public TelaMultiExibicoes(TelaMultiExibicoesViewModel viewModel)
        {
            // The view model is assigned before InitializeComponent, so bindings created while the
            // XAML loads already see it.
            this.BindingContext = this.ModeloApresentacao = viewModel;

            this.InitializeComponent();
        }

        /// <summary>
        /// Gives the presenter interface the page's own Title.
        /// </summary>
        string PresenterHandle.Title => base.Title;

        public void Dispose()
        {
        }

        public System.Threading.Tasks.Task<Void> RunAsync(Void input, PresentationExecutionContext context, System.Threading.CancellationToken cancellationToken = default)
        {
            // Returns the view model's task unchanged.
            return this.ModeloApresentacao.RunAsync(input, context, cancellationToken);
        }
    }
}
