/*
 * Wraps an app-settings view model in a Xamarin.Forms page, binds to it and leaves running the
 * presenter and handling the back button to it.
 */
using Solribex.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;
using Solribex;
using Solribex.Validation;
using Solribex.Presentation.View;
using System.Threading;
using Georeferencing.Traducao;
using Georeferencing.Core.ViewModel.Configuracao;

namespace Georeferencing.View.Configuracao
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfiguracaoDoAplicativo : ContentPageComEntryEdit, PresenterBase<ConfiguracaoDoAplicativoViewModel, Void, Void>
    {
        public ConfiguracaoDoAplicativo(ConfiguracaoDoAplicativoViewModel viewModel) : base(viewModel.NavigationController)
        {
            Requires.NotNull(viewModel, nameof(viewModel));

            // The view model is set as binding source before the XAML loads, so bindings resolve
            // against it at once.
            BindingContext = ModeloApresentacao = viewModel;
            InitializeComponent();
        }

        public ConfiguracaoDoAplicativoViewModel ModeloApresentacao { get; }

        public void Dispose()
        {
        }

        public Task<Void> RunAsync(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            return ModeloApresentacao.RunAsync(input, context, cancellationToken);
        }

        protected override bool OnBackButtonPressed()
        {
            ModeloApresentacao.BtnVoltar.Execute(null);
            // Returning true marks the press handled, so Xamarin.Forms skips its default pop and
            // the back command decides navigation.
            return true;
        }
        /// <summary>
        /// Explicit interface member that returns the page's Title.
        /// </summary>
        string PresenterHandle.Title => this.Title;
    }
}
