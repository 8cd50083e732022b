/*
 * Xamarin.Forms page that acts as a presenter over its view model. The view model becomes the
 * binding context, RunAsync is forwarded to it unchanged, and the hardware back button is routed
 * to the view model's back command.
 */
using System.Threading;
using System.Threading.Tasks;
using Georeferencing.Core.ViewModel.Configuracao;
using Solribex;
using Solribex.Presentation.View;
using Solribex.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Georeferencing.View.Configuracao
    {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InformacaoSistema : ContentPage, PresenterBase<InformacaoSistemaViewModel, Void, Void>
        {
        #region Construtores

        public InformacaoSistema(InformacaoSistemaViewModel informacaoSistemaViewModel)
            {
            // Assigned before InitializeComponent so the XAML bindings resolve against the view
            // model as soon as they are created.
            BindingContext = ModeloApresentacao = informacaoSistemaViewModel;

            InitializeComponent();
            }

        #endregion

        #region Propriedades

        public InformacaoSistemaViewModel ModeloApresentacao { get; }

        #endregion

        #region Metodos

        public void Dispose()
            {
            }

        public Task<Void> RunAsync(Void input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
            {
            // Returns the view model's task directly, so the page's result, completion and
            // cancellation are those of the view model.
            return ModeloApresentacao.RunAsync(input, context, cancellationToken);
            }

        protected override bool OnBackButtonPressed()
            {
            ModeloApresentacao.BtnVoltar.Execute(null);

            // Returning true marks the press as handled, so Xamarin.Forms skips its default page
            // pop and navigation is left to BtnVoltar.
            return true;
            }

        #endregion
        }
    }
