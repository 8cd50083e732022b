using Georeferencing.Core.ViewModel;
using Verion.Presentation.View.UseCase;
using Verion;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Georeferencing.View
{
    [XamlFilePath("View\\Root.xaml")]
	[XamlCompilation(XamlCompilationOptions.Compile)]
	[PropertyChanged.AddINotifyPropertyChangedInterface]
    public partial class Root : PresenterBase<RootViewModel, Void, Void>
    {
	}
}
