/*
 * Code-behind for a XAML resource dictionary that is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Georeferencing.View.PopUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EstiloDePopUp : Xamarin.Forms.ResourceDictionary
    {
        public EstiloDePopUp()
        {
			// Loads the resources declared in the XAML into this dictionary.
			this.InitializeComponent();
		}
	}
}
