/*
 * Kinds of planting controller, each with its own template and address.
 */
namespace Georeferencing.Core.Estados
{
    public enum EnumTipoControlador
    {
        MarcadorDeCovas,
        SensorDeMudas,
    }
}
