using Georeferencing.Core.ViewModel;
using Georeferencing.View.ExtensionMethods;
using PropertyChanged;
using Verion;
using Verion.Presentation.View.Abstraction;
using Verion.Presentation.View.UseCase;
using Verion.Presentation.View.UseCase.Request;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Georeferencing.View
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	[AddINotifyPropertyChangedInterface]
	public partial class Root : ContentPage, PresenterBase<RootViewModel, Void, Void>
	{
	}
}
