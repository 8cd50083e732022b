/*
 * Code-behind for a resource dictionary defined in XAML and compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Georeferencing.View.EditarDado
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class EstilosEntryEditarDados : ResourceDictionary
	{
		public EstilosEntryEditarDados()
		{
			// Adds the resources declared in the XAML to this dictionary.
			InitializeComponent();
		}
	}
}
