using Georeferencing.View;
using Xamarin.Forms;

namespace Georeferencing
{
    public partial class App : Application
    {

        public App()
        {
            InitializeComponent();
            this.MainPage = new Root();

        }
    }
}
