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

using Verion.Maquina.Controlador.TiposControlador.Mensagens;
using Verion.Presentation.View;
using Verion.Presentation.View.Layout.XamarinForms;
using Verion.Presentation.View.Layout.XamarinForms.Controls;
using Verion.Presentation.View.Layout.XamarinForms.Rendering;
using Verion.Presentation.View.UseCase;
using Verion.Presentation.App;

namespace Georeferencing.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [AddINotifyPropertyChangedInterface]
    public partial class Root : ContentPage, PresenterBase<RootViewModel, Verion.Void, Verion.Void>
    {
        public Root()
        {
            InicializacaoComponente();
            CarregarVisao();
        }
    }
}
