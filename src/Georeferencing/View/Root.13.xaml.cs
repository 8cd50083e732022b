using Xamarin.Forms.Xaml;
namespace Georeferencing.View { 
	[XamlCompilation (XamlCompilationOptions.Compile)]
	[global::PropertyChanged.AddINotifyPropertyChangedInterface]
	[Xamarin.Forms.Xaml.XamlFilePath ("View\\Root.xaml")]
	public partial class Root : Xamarin.Forms.ContentPage, Verion.Presentation.View.UseCase.PresenterBase<Georeferencing.Core.ViewModel.RootViewModel,Verion.Void,Verion.Void>, Verion.Presentation.View.UseCase.Presenter<Verion.Void,Verion.Void>, Verion.Presentation.View.UseCase.LifecycleStep<Verion.Void,Verion.Void>, System.IDisposable, Verion.Presentation.View.PresenterHandle {
	}
}
