/*
 * Builds the root Xamarin.Forms page that serves as the presenter for RootViewModel. The view
 * model and the pop-ups are passed in through the constructor, and the view model becomes the
 * binding context. RunAsync hands presentation control straight to the view model. Tap handlers
 * anchor the matching pop-ups to the element that was tapped.
 */
using Georeferencing.Core.ViewModel;
using Georeferencing.View.PopUp;
using PropertyChanged;
using System;
using System.Threading;
using System.Threading.Tasks;
using Solribex;
using Solribex.Presentation.View;
using Solribex.Presentation.View.UseCase;
using Solribex.Validation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Void = Solribex.Void;

namespace Georeferencing.View
{
    [AddINotifyPropertyChangedInterface]
    public partial class Root : ContentPage,
        PresenterBase<RootViewModel, Void, Void>,
        PresenterHandle
    {
        #region Campos Privados
        /// <summary>
        /// In this file the pop-ups are only moved, through AtualizarPosicao in the tap handlers
        /// below.
        /// </summary>
        private readonly SistemaPopUp sistemaPopUp;
        private readonly MarcadorDeCovasPopUp marcadorDeCovasPopUp;
        private readonly SensorMudaPopUp sensorMudaPopUp;
        private readonly SensorMudaAvancadoPopUp sensorMudaAvancadoPopUp;
        private readonly MarcadorDeCovasAvancadoPopUp marcadorDeCovasAvancadoPopUp;
        #endregion

        public Root(
            RootViewModel viewModel,
            SistemaPopUp sistemaPopUp,
            MarcadorDeCovasPopUp marcadorDeCovasPopUp,
            SensorMudaPopUp sensorMudaPopUp,
            SensorMudaAvancadoPopUp sensorMudaAvancadoPopUp,
            MarcadorDeCovasAvancadoPopUp marcadorDeCovasAvancadoPopUp)
        {
            // Each dependency goes through Requires.NotNull, and the value it returns is the one
            // stored.
            this.sistemaPopUp = Requires.NotNull(sistemaPopUp, nameof(sistemaPopUp));
            this.marcadorDeCovasPopUp = Requires.NotNull(marcadorDeCovasPopUp, nameof(marcadorDeCovasPopUp));
            this.marcadorDeCovasAvancadoPopUp = Requires.NotNull(marcadorDeCovasAvancadoPopUp, nameof(marcadorDeCovasAvancadoPopUp));
            this.sensorMudaPopUp = Requires.NotNull(sensorMudaPopUp, nameof(sensorMudaPopUp));
            this.sensorMudaAvancadoPopUp = Requires.NotNull(sensorMudaAvancadoPopUp, nameof(sensorMudaAvancadoPopUp));
            // The binding context is assigned before InitializeComponent, so XAML bindings resolve
            // against the view model as soon as they are created.
            this.BindingContext = this.ModeloApresentacao = Requires.NotNull(viewModel, nameof(viewModel));

            InitializeComponent();
            // This runs after InitializeComponent, so the elements built from XAML already exist
            // when it is called.
            RegistrarTemplates();
        }

        #region Implementação de PresenterBase e PresenterHandle

        public RootViewModel ModeloApresentacao { get; }

        /// <summary>
        /// The pop-ups are not disposed here.
        /// </summary>
        public void Dispose() { }

        /// <summary>
        /// The same input, context and token are forwarded, so completion and cancellation follow
        /// the view model's task.
        /// </summary>
        public Task<Void> RunAsync(
            Void input,
            PresentationExecutionContext context,
            CancellationToken cancellationToken = default(CancellationToken)) =>
            ModeloApresentacao.RunAsync(input, context, cancellationToken);

        #endregion

        /// <summary>
        /// If the sender is not a VisualElement, the cast throws InvalidCastException.
        /// </summary>
        private void FrmConfiguracaoSistema_OnTapped(object sender, EventArgs e) =>
            sistemaPopUp.AtualizarPosicao((VisualElement)sender);

        private void TapPosicionarConfiguracaoMarcadorDeCovas(
            object sender,
            EventArgs e)
        {
            // The basic and advanced marker pop-ups are anchored to the same tapped element.
            marcadorDeCovasPopUp.AtualizarPosicao((VisualElement)sender);
            marcadorDeCovasAvancadoPopUp.AtualizarPosicao((VisualElement)sender);
        }

        private void TapPosicionarConfiguracaoSensor(
            object sender,
            EventArgs e) =>
            sensorMudaPopUp.AtualizarPosicao((VisualElement)sender);
    }
}
