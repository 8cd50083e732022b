/*
 * Shows a popup whose behaviour lives in its view model: the view model is bound as data context,
 * RunAsync hands the presenter run straight to it, and both back-button presses and background
 * taps run its BtnVoltar command instead of the default dismissal.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Georeferencing.Core.Model;
using Georeferencing.Core.ViewModel.PopUp;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Solribex.Presentation.View;
using Solribex.Presentation.View.UseCase;
using Void = Solribex.Void;

namespace Georeferencing.View.PopUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MarcadorDeCovasAvancadoPopUp :
        PopUpPosicionavel,
        PresenterBase<MarcadorDeCovasAvancadoPopUpViewModel, Void, Void>
    {
        public MarcadorDeCovasAvancadoPopUp(MarcadorDeCovasAvancadoPopUpViewModel viewModel)
        {
            // The binding context is set before InitializeComponent, so bindings built from the
            // XAML already see the view model.
            BindingContext = ModeloApresentacao = viewModel;
            InitializeComponent();
        }

        public MarcadorDeCovasAvancadoPopUpViewModel ModeloApresentacao { get; }

        public void Dispose() { }

        /// <summary>
        /// The returned task is the view model's own task, so the popup's result and cancellation
        /// come from the view model.
        /// </summary>
        public Task<Void> RunAsync(
            Void input,
            PresentationExecutionContext context,
            CancellationToken cancellationToken = default) =>
                ModeloApresentacao.RunAsync(
                    input,
                    context,
                    cancellationToken);

        /// <summary>
        /// Returning true marks the press handled, leaving any closing to BtnVoltar.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            ModeloApresentacao.BtnVoltar.Execute(null);
            return true;
        }

        /// <summary>
        /// Handled the same way as the back button, so both routes run one command.
        /// </summary>
        protected override bool OnBackgroundClicked()
        {
            ModeloApresentacao.BtnVoltar.Execute(null);
            return true;
        }

        string PresenterHandle.Title => Title;
    }
}
