/*
 * Supplies the partial Root page with a DataTemplate for the seedling-marking operation. Each time
 * the template is instantiated, it builds a styled Frame around a proportional grid that shows a
 * translated caption above an embedded icon, both in the centre column.
 */
using System.Runtime.CompilerServices;
using Georeferencing.Core.ViewModel;
using Solribex.Presentation.View.Layout.XamarinForms.Controls;
using Solribex.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Georeferencing.View
{
    public partial class Root: ContentPage, PresenterBase<RootViewModel, Solribex.Void, Solribex.Void>
    {
        private DataTemplate LoadMarcacaoDeMudasTemplate()
        {
            // The factory lambda runs once per instantiation, so each use gets its own controls; a
            // single shared view could not sit under several parents.
            return new DataTemplate(() => {
                var grid = new Grid() {};
                var frame = new Frame()
                {
                    StyleClass = new []{"FrameBase"}
                };

                // Star weights sum to 1.001, so each row takes about its fraction of the height,
                // e.g. the icon row 3 gets about 70%.
                grid.RowDefinitions = new RowDefinitionCollection { new RowDefinition { Height = new GridLength(0.045, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(0.090, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(0.053, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(0.700, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(0.113, GridUnitType.Star) }};

                // The weights sum to 1.0, leaving the centre column about 84% wide with equal
                // margins of about 8% on each side.
                grid.ColumnDefinitions = new ColumnDefinitionCollection { new ColumnDefinition { Width = new GridLength(0.079, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(0.842, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(0.079, GridUnitType.Star) }};

                var label = new ProportionalLabel
                {
                    StyleClass = new[] { "Fonte28", "CenterLabel" },
                    Text = Georeferencing.Traducao.ListaTextos.OperacaoLabelMarcacaoDeMudas
                };
                Grid.SetRow(label, 1);
                Grid.SetColumn(label, 1);
                grid.Children.Add(label);

                // The resource path has to match an embedded resource name in the assembly.
                var image = new ImageSolribex
                {
                    Source = ImageSource.FromResource("Georeferencing.Imagens.icone_muda.png")
                };
                Grid.SetRow(image, 3);
                Grid.SetColumn(image, 1);
                grid.Children.Add(image);

                frame.Content = grid;
                return frame;
            });
        }
    }
}
