using Georeferencing.Core.ViewModel;
using PropertyChanged;
using Verion;
using Verion.Presentation.View;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Georeferencing.View
{
    [XamlFilePath("View\\Root.xaml")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [AddINotifyPropertyChangedInterface]
    public partial class Root : ContentPage, PresenterBase<RootViewModel, Void, Void>, PresenterHandle
    {
        public Root()
        {
            this.InitializeComponent();
        }
    }

}
