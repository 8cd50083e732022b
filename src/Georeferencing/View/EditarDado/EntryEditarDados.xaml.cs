/*
 * A Xamarin.Forms page showing a title label and a value entry, bound to an edit-data view model
 * to which it hands its asynchronous run, so callers await whatever result that view model
 * produces.
 */
using System.Threading;
using System.Threading.Tasks;
using Georeferencing.Core.ViewModel.EditarDado;
using Solribex.Presentation.View;
using Solribex.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Georeferencing.View.EditarDado
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EntryEditarDados : ContentPage, PresenterBase<EntryEditarDadosViewModel<object, object>, object, object>
    {
        /// <summary>
        /// Kept until the page appears, when it is copied into the label each time.
        /// </summary>
        private readonly string titulo;
        public EntryEditarDadosViewModel<object, object> ModeloApresentacao { get; }

        public EntryEditarDados(EntryEditarDadosViewModel<object, object> entryEditarDadosViewModel, string titulo)
        {
            this.titulo = titulo;
            // Set before InitializeComponent so the XAML bindings resolve against this view model
            // as they are created.
            BindingContext = ModeloApresentacao = entryEditarDadosViewModel;

            InitializeComponent();
        }

        public static EntryEditarDados Factory(NavigationController navigationController, string titulo)
        {
            // Each call builds a new view model, so pages never share editing state.
            return new EntryEditarDados(new EntryEditarDadosViewModel<object, object>(navigationController), titulo);
        }

        public void Dispose()
        {
        }

        public Task<object> RunAsync(object input, PresentationExecutionContext context, CancellationToken cancellationToken = new CancellationToken())
        {
            return ModeloApresentacao.RunAsync(input, context, cancellationToken);
        }

        protected override void OnAppearing()
        {
            lblTitulo.Text = titulo;
            // Puts input focus on the entry on every appearance, not just the first.
            entryValor.Focus();

            base.OnAppearing();
        }
    }
}
