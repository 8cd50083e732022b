/*
 * Backs a XAML resource dictionary, compiled at build time, whose constructor loads its
 * XAML-defined entries.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Georeferencing.EstilosDaAplicacao
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EstilosDeComponentes : ResourceDictionary
    {
        public EstilosDeComponentes()
        {
            // Without this call the dictionary stays empty, since its entries come from the paired
            // XAML.
            InitializeComponent();
        }
    }
}
