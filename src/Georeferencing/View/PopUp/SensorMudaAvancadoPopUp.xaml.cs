/*
 * Shows a popup whose view model is both its binding context and its presenter model, with
 * RunAsync handing execution straight to that model; the back button and background taps both run
 * the model's BtnVoltar command.
 */
using System.Threading.Tasks;
using Georeferencing.Core.ViewModel.PopUp;
using Solribex;
using Solribex.Presentation.View;
using Solribex.Presentation.View.UseCase;
using Xamarin.Forms.Xaml;

namespace Georeferencing.View.PopUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SensorMudaAvancadoPopUp : PopUpPosicionavel, PresenterBase<SensorMudaAvancadoPopUpViewModel, Void, Void>
    {
        public SensorMudaAvancadoPopUp(SensorMudaAvancadoPopUpViewModel sensorMudaAvancadoPopUpViewModel)
        {
            // The model is set before InitializeComponent so the XAML bindings created there
            // resolve against it.
            BindingContext = ModeloApresentacao = sensorMudaAvancadoPopUpViewModel;
            InitializeComponent();
        }

        public SensorMudaAvancadoPopUpViewModel ModeloApresentacao { get; }

        public void Dispose()
        {
        }

        public Task<Void> RunAsync(Void input, PresentationExecutionContext context, System.Threading.CancellationToken cancellationToken = new System.Threading.CancellationToken())
        {
            return ModeloApresentacao.RunAsync(input, context, cancellationToken);
        }

        protected override bool OnBackButtonPressed()
        {
            ModeloApresentacao.BtnVoltar.Execute(null);

            // Returning true marks the back press handled, so Xamarin.Forms skips its default back
            // navigation.
            return true;
        }

        protected override bool OnBackgroundClicked()
        {
            ModeloApresentacao.BtnVoltar.Execute(null);

            return true;
        }
    }
}
