/*
 * Visual states that view models set for their bound buttons.
 */
namespace Georeferencing.Core.Estados
{
    public enum EstadosDoBotao
    {
        EstadoNormal,
        EstadoAtencao,
        EstadoDesabilitado,
        EstadoErro,
        EstadoPressiondado,
    }
}
