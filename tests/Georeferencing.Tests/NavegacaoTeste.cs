/*
 * Checks that the navigation map follows GPS position and heading and responds to the zoom and
 * lock buttons.
 */
using Solribex.AplicationServices;
using Xunit;

namespace Georeferencing.Tests
{
    public class NavegacaoTeste : TesteDoAplicativo
    {
        [Fact]
        public void Mapa_SegueOGpsOZoomEOModoDeNavegacao()
        {
            // The work plan gets a map before the tab opens, so the map view shows Talhao1.
            Modelo.SessaoUsuario.PlanejamentoTrabalho.MapasPlanejamentoTrabalho.Add(new MapaPlanejamentoTrabalho { Mapa = "Talhao1" });
            Executar("tap Navegação");
            Gps(-22.5, -47.25, 3, 45);
            Assert.Contains("Mapa Talhao1: posição (-22.5, -47.25), rumo 45.00, zoom 0, modo Free", Tela);
            Assert.Contains("velocidade: 3.00", Tela);

            Gps(-22.6, -47.3, 4, 90);
            Assert.Contains("posição (-22.6, -47.3), rumo 90.00", Tela);
            // A Zoom + step takes the zoom from 0 to 5 and Zoom - brings it back to 0. Travar
            // toggles between Lock and Free.
            Assert.Contains("zoom 5,", Executar("tap Zoom +"));
            Assert.Contains("zoom 0,", Executar("tap Zoom -"));
            Assert.Contains("modo Lock", Executar("tap Travar"));
            Assert.Contains("modo Free", Executar("tap Travar"));
        }
    }
}
