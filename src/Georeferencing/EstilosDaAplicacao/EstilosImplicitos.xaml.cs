/*
 * Code-behind for a XAML resource dictionary compiled at build time; its constructor loads the
 * dictionary's resources.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace Georeferencing.EstilosDaAplicacao 
{
	
	
	[Xamarin.Forms.Xaml.XamlCompilationAttribute(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
	public partial class EstilosImplicitos : ResourceDictionary 
	{		
		public EstilosImplicitos() 
		{
			InitializeComponent();
		}
	}
}
