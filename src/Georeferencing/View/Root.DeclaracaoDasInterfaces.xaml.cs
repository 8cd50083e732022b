using Xamarin.Forms.Xaml;
namespace Georeferencing.View { 
	public partial class Root : Xamarin.Forms.ContentPage, Solribex.Presentation.View.UseCase.PresenterBase<Georeferencing.Core.ViewModel.RootViewModel,Solribex.Void,Solribex.Void>, Solribex.Presentation.View.UseCase.Presenter<Solribex.Void,Solribex.Void>, Solribex.Presentation.View.UseCase.LifecycleStep<Solribex.Void,Solribex.Void>, System.IDisposable, Solribex.Presentation.View.PresenterHandle {
	}
}
