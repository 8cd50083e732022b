/*
 * Checks the ways popups close: a tap outside them, the back button of the top popup, and a change
 * of tab.
 */
using System.Linq;
using Georeferencing.Core.Estados;
using Georeferencing.View.PopUp;
using Rg.Plugins.Popup.Services;
using Xunit;

namespace Georeferencing.Tests
{
    public class PopUpsTeste : TesteDoAplicativo
    {
        [Fact]
        public void PopUp_FechaNoFundoENoSeuVoltar()
        {
            Executar("tap Configuração", "tap frmConfiguracaoSistema");
            // The tap lands on the popup background and only closes the popup, so power stays off.
            Assert.Contains("[Power: desligado]", Executar("tap Power"));
            Assert.Empty(PopupNavigation.Instance.PopupStack);

            Executar("tap Marcador", "tap Configuração avançada");
            var marcador = (MarcadorDeCovasPopUp)PopupNavigation.Instance.PopupStack[0];
            PopupNavigation.Instance.PopupStack[1].SendBackButtonPressed();
            // Lets the pending close run before the stack is checked.
            Plataforma.Processar();
            // Only the top popup closes, and the first popup's advanced button returns to normal.
            Assert.Equal(new[] { marcador }, PopupNavigation.Instance.PopupStack);
            Assert.Equal(EstadosDoBotao.EstadoNormal, marcador.ModeloApresentacao.EstadoBtnConfiguracaoAvancada);

            Executar("tap Operação");
            Assert.Empty(PopupNavigation.Instance.PopupStack);
            Assert.Contains("[frTestarMarcadorDeCovas Testar]", Tela);
        }
    }
}
