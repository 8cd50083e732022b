/*
 * Tabs of the main screen, held in RootViewModel.TelaAtual.
 */
namespace Georeferencing.Core.Estados
{
    public enum EnumTelaRoot
    {
        OPERACAO,
        CONFIGURACAO,
        NAVEGACAO,
    }
}
