using System;
using PropertyChanged;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Verion;
using Verion.Maquina.Controlador.TiposControlador.Mensagens;
using Verion.Presentation.View;
using Verion.Presentation.View.Components.XamarinForms;
using Verion.Presentation.View.Layout.XamarinForms;
using Verion.Presentation.View.UseCase;
using Georeferencing.Core.Component;
using Georeferencing.Core.ViewModel;

namespace Georeferencing.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [AddINotifyPropertyChangedInterface]
    public partial class Root : ContentPage, PresenterBase<RootViewModel, Void, Void>
    {
    }
}
