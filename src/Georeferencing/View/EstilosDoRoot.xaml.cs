/*
 * Resource dictionary whose entries are defined in the paired, compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Georeferencing.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EstilosDoRoot : ResourceDictionary
    {
        public EstilosDoRoot()
        {
            // Fills the dictionary from the XAML; without this call it stays empty.
            InitializeComponent();
        }
    }
}
