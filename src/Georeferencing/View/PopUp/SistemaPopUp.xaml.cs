/*
 * Popup view for the system options: it binds its view model, forwards RunAsync to that model, and
 * turns both the back button and a tap on the background into the model's back command.
 */
using System.Threading;
using System.Threading.Tasks;
using Georeferencing.Core.ViewModel.PopUp;
using Solribex;
using Solribex.Presentation.View;
using Solribex.Presentation.View.UseCase;
using Xamarin.Forms.Xaml;

namespace Georeferencing.View.PopUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SistemaPopUp : PopUpPosicionavel,
                                        PresenterBase<SistemaPopUpViewModel, Void, Void>
    {
        /// <summary>
        /// Explicit, so PresenterHandle's Title reads the page's own Title.
        /// </summary>
        string PresenterHandle.Title => base.Title;

        public SistemaPopUp(SistemaPopUpViewModel viewModel)
        {
            // The same instance is both BindingContext and ModeloApresentacao, so the XAML
            // bindings and RunAsync share one state.
            this.BindingContext = ModeloApresentacao = viewModel;
            InitializeComponent();
        }

        public SistemaPopUpViewModel ModeloApresentacao { get; }

        public void Dispose()
        {
        }

        public Task<Void> RunAsync(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            return ModeloApresentacao.RunAsync(input, context, cancellationToken);
        }

        protected override bool OnBackButtonPressed()
        {
            this.ModeloApresentacao.BtnVoltar.Execute(null);
            // True tells Xamarin.Forms the back press is handled, so the default back navigation
            // does not also run.
            return true;
        }

        protected override bool OnBackgroundClicked()
        {
            this.ModeloApresentacao.BtnVoltar.Execute(null);
            return true;
        }
    }
}
