/*
 * Code-behind for a XAML resource dictionary compiled at build time, whose entries come from the
 * paired XAML file.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;
using Rg.Plugins.Popup.Pages;
namespace Georeferencing.View.Informacao
{
	[XamlFilePath("View\\Informacao\\EstilosDeInformacao.xaml")]
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class EstilosDeInformacao : ResourceDictionary
	{
		public EstilosDeInformacao()
		{
			// Populates this dictionary with the XAML-declared entries; before this runs, it is
			// empty.
			InitializeComponent ();
		}
	}
}
