/*
 * Pop-up page that passes its work to a MarcadorDeCovasPopUpViewModel. Running it returns the view
 * model's own RunAsync task, and both the back button and a tap outside the pop-up run the view
 * model's BtnVoltar command.
 */
using Georeferencing.Core.ViewModel.PopUp;
using Georeferencing.Traducao;
using Rg.Plugins.Popup.Pages;
using System.Threading;
using System.Threading.Tasks;
using Solribex;
using Solribex.Presentation.View;
using Solribex.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Georeferencing.View.PopUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MarcadorDeCovasPopUp : PopUpPosicionavel,
                                                PresenterBase<MarcadorDeCovasPopUpViewModel, Void, Void>
    {
        string PresenterHandle.Title => base.Title;

        public MarcadorDeCovasPopUp(MarcadorDeCovasPopUpViewModel viewModel)
        {
            // The binding context is set before InitializeComponent so the XAML bindings resolve
            // against the view model as they are created.
            this.BindingContext = ModeloApresentacao = viewModel;      
            InitializeComponent();
        }

        public MarcadorDeCovasPopUpViewModel ModeloApresentacao { get; }

        public void Dispose()
        {

        }

        public Task<Void> RunAsync(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            return ModeloApresentacao.RunAsync(input, context, cancellationToken);
        }


        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the press as handled for Xamarin.Forms, so what happens next is
            // left to BtnVoltar.
            this.ModeloApresentacao.BtnVoltar.Execute(null);
            return true;
        }


        protected override bool OnBackgroundClicked()
        {
            this.ModeloApresentacao.BtnVoltar.Execute(null);
            return true;
        }
    }
}
