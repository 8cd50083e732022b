using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Solribex;
using Solribex.Presentation.View.UseCase;
using Georeferencing.Core.ViewModel;

namespace Georeferencing.View
{
    public partial class Root : ContentPage, PresenterBase<RootViewModel, Void, Void>
    {
    }
}
