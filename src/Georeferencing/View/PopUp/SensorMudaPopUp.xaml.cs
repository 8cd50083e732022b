/*
 * Shows a popup whose behaviour lives in its view model: the view model is the binding context,
 * runs the presenter's work, and handles both back-button presses and background taps through its
 * back command.
 */
using Georeferencing.Core.ViewModel.PopUp;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;
using System.Threading.Tasks;
using System.Threading;
using Solribex.Presentation.View.UseCase;
using Solribex.Presentation.View;
using Solribex;

namespace Georeferencing.View.PopUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SensorMudaPopUp : PopUpPosicionavel, PresenterBase<SensorMudaPopUpViewModel, Void, Void>
    {
        public SensorMudaPopUpViewModel ModeloApresentacao { get; }

        public SensorMudaPopUp(SensorMudaPopUpViewModel sensorMudaPopUpViewModel)
        {
            // The binding context is set before InitializeComponent, so the XAML bindings see the
            // view model as soon as they are created.
            BindingContext = ModeloApresentacao = sensorMudaPopUpViewModel;
            InitializeComponent();
        }

        public Task<Void> RunAsync(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
            => ModeloApresentacao.RunAsync(input, context, cancellationToken);

        string PresenterHandle.Title => base.Title;

        public void Dispose()
        {
        }

        protected override bool OnBackButtonPressed()
        {
            ModeloApresentacao.BtnVoltar.Execute(null);
            // Returning true marks the back press as handled, so the page's default back
            // navigation does not run.
            return true;
        }

        protected override bool OnBackgroundClicked()
        {
            ModeloApresentacao.BtnVoltar.Execute(null);
            return true;
        }
    }
}
