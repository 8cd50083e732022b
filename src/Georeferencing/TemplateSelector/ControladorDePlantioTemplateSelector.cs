/*
 * Picks one of the two template properties by matching the item against EnumTipoControlador
 * values; only a boxed EnumTipoControlador matches, and any other item, null included, gets a null
 * template.
 */
using Georeferencing.Core.Estados;
using Xamarin.Forms;

namespace Georeferencing.TemplateSelector
{
    /// <summary>Escolhe o template do tipo de controlador de plantio.</summary>
    public class ControladorDePlantioTemplateSelector : DataTemplateSelector
    {
        public DataTemplate MarcadorDeCovas { get; set; }

        public DataTemplate SensorDeMudas { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            switch (item)
            {
                case EnumTipoControlador.MarcadorDeCovas:
                    return MarcadorDeCovas;
                case EnumTipoControlador.SensorDeMudas:
                    return SensorDeMudas;
                default:
                    return null;
            }
        }
    }
}
