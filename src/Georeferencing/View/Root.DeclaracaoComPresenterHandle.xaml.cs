using Georeferencing.Core.ViewModel;
using PropertyChanged;
using Solribex;
using Solribex.Presentation.View;
using Solribex.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Georeferencing.View
{
    public partial class Root : ContentPage, PresenterBase<RootViewModel, Void, Void>, PresenterHandle
    {
    }

}
