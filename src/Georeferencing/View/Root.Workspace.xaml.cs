/*
 * A Xamarin.Forms page that serves as the presenter for RootViewModel. The constructor loads the
 * XAML, wraps the page in ViewXamarin and forwards each model event to the Workspace on the main
 * thread. HandleLoad builds the Workspace from the app's server and its panel, and HandleUnload
 * disposes it. Events therefore need HandleLoad to have run first.
 */
using Georeferencing.Core.ViewModel;
using PropertyChanged;
using Solribex;
using Solribex.Maquina.Controlador.TiposControlador.Mensagens;
using Solribex.Maquina.Controlador.TiposControlador.Mensagens.Eventos;
using Solribex.Presentation.Controller.ThreadPool;
using Solribex.Presentation.View;
using Solribex.Presentation.View.Layout;
using Solribex.Presentation.View.Layout.XamarinForms;
using Solribex.Presentation.View.Layout.XamarinForms.RectangleDraw;
using Solribex.Presentation.View.Renderer;
using Solribex.Presentation.View.UseCase;
using Solribex.Presentation.View.UseCase.World;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Georeferencing.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [AddINotifyPropertyChangedInterface]
    public partial class Root : ContentPage,
        PresenterBase<RootViewModel, Void, Void>
    {
        /// <summary>
        /// Declared with new to hide the inherited View; set once in the constructor.
        /// </summary>
        public new IView<LayoutDescription, Void> View { get; private set; }
        public View<LayoutDescription, Void, StackLayout> Main { get; private set; }
        public new World World { get; private set; }

        public new IRenderer Renderer { get; private set; }

        public IRectangleDrawTextureProvider RectangleDrawTextureProvider { get; private set; }

        public Workspace<RootViewModel, Void> Workspace { get; private set; }

        public void Frame(ControladorCenaDecorator controlador)
        {
            // The renderer draws into Main and is initialized as soon as it is assigned.
            var renderer = new RendererXamarinForms(Main);
            this.Renderer = renderer;
            this.Renderer.Inicializar();
        }

        public void HandleUnload()
        {
            this.Workspace.Dispose();
        }

        public void HandleLoad()
        {
            this.Workspace = new Workspace<RootViewModel, Void>(
                this,
                servidor: App.Current.Servidor(),
                componenteComFiltro: new PainelSchedulerMainThreadXamarin(App.Current.Servidor().Painel()),
                leiauteFactory: leiauteFactory,
                construtorCenaFactory: construtorCenaFactory,
                component: this,
                contrutores: BindTest());
        }

        public Root()
        {
            InitializeComponent();
            this.View = new ViewXamarin(this);
            // Marshals each event onto the UI thread before Workspace.Eventos handles it.
            this.Models().Events().Subscribe(
                (evt) => Device.BeginInvokeOnMainThread(
                    () => this.Workspace.Eventos(evt)
                ));
        }
    }
}
