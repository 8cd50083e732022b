/*
 * Code-behind for a resource dictionary whose entries come from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Georeferencing.View.Configuracao
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class EstilosDeConfiguracao : ResourceDictionary
	{
		public EstilosDeConfiguracao()
		{
			// Loads the XAML-defined resources; without this call the dictionary stays empty.
			InitializeComponent();
		}
	}
}
