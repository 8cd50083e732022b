/*
 * Sets up the app's root page as a Xamarin.Forms ContentPage that also acts as a presenter for a
 * RootViewModel, with both other type arguments set to Solribex.Void. Its XAML is compiled at
 * build time, and PropertyChanged adds property-change notification to the class. The constructor
 * runs two setup calls in a fixed order.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Georeferencing.Conversor;

using Georeferencing.Core.Repositorio;

using Georeferencing.Traducao;

using Georeferencing.View.ControlesXaml.StatusBar;
using Georeferencing.View.ControlesXaml.MenuTopo;
using Georeferencing.View.ControlesXaml.MenuLateral;
using Georeferencing.View.ControlesXaml.SensorSensores;
using Georeferencing.View.ControlesXaml.ConfigSensores;
using Georeferencing.View.ControlesXaml.LegendaSensor;
using Georeferencing.View.ControlesXaml.ConfiguracaoGeral;
using Georeferencing.View.ControlesXaml.ConfigOpcionais;
using Georeferencing.View.ControlesXaml.Nodo;
using Georeferencing.View.ControlesXaml.LinhaSensor;
using Xamarin.Forms.Internals;

using Georeferencing.Core.Utilitarios;
using Georeferencing.Core.ViewModel;

using PropertyChanged;

using Solribex.Maquina.Controlador.TiposControlador.Mensagens;
using Solribex.Presentation.View;
using Solribex.Presentation.View.Layout.XamarinForms;
using Solribex.Presentation.View.Layout.XamarinForms.Controls;
using Solribex.Presentation.View.Layout.XamarinForms.Rendering;
using Solribex.Presentation.View.UseCase;
using Solribex.Presentation.App;

namespace Georeferencing.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [AddINotifyPropertyChangedInterface]
    public partial class Root : ContentPage, PresenterBase<RootViewModel, Solribex.Void, Solribex.Void>
    {
        /// <summary>
        /// Takes no arguments, so all setup happens inside these two calls.
        /// </summary>
        public Root()
        {
            // If this call throws, construction stops and CarregarVisao never runs.
            InicializacaoComponente();
            // Runs last, so it sees whatever state the previous call left on the page.
            CarregarVisao();
        }
    }
}
