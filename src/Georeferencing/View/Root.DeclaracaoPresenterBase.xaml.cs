using Georeferencing.Core.ViewModel;
using Solribex.Presentation.View.UseCase;
using Solribex;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Georeferencing.View
{
    public partial class Root : PresenterBase<RootViewModel, Void, Void>
    {
	}
}
