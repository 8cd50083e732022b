/*
 * Exercises the Operação tab: the initial figures, the power switch, manual marking with its
 * derived numbers, the theoretical dose editor and tab switching. GPS fixes are fed in as
 * controller messages through the base class, and results are read from the screen text or from
 * the view model and controller.
 */
using Georeferencing.Core.Estados;
using Georeferencing.Core.Model;
using Xamarin.Forms;
using Xunit;

namespace Georeferencing.Tests
{
    public class OperacaoTeste : TesteDoAplicativo
    {
        [Fact]
        public void Inicio_MostraAOperacaoComOsNumerosVinculados()
        {
            string tela = Tela;

            Assert.Contains(Seguidas("[frmAbaOperacao Operação]", "[frmAbaConfiguracao Configuração]", "[frmAbaNavegacao Navegação]"), tela);
            Assert.Contains(Seguidas("0.00", "ha", "0.00", "ha/h"), tela);
            // The distance between covas starts at 2.00 m, the same value the DoseTeorica editor
            // opens with.
            Assert.Contains(Seguidas("Distância entre covas", "2.00", "m", "0.00", "m", "Total de covas", "0", "Covas/ha", "0.00"), tela);
            Assert.Contains(Seguidas("Marcação de covas", "[Marcar manual]", "[DoseTeorica]", "[Power: desligado]"), tela);
            Assert.NotNull(Imagem("Georeferencing.Imagens.icone_velocidade_verde.png").Open);
            Assert.NotNull(Imagem("Georeferencing.Imagens.img_planta.png").Open);
            Gps(-22, -47, 7.5);
            Assert.Contains(Seguidas("7.50", "km/h"), Tela);
        }

        [Fact]
        public void Power_LigaEDesligaOControlador()
        {
            Assert.Contains("[Power: ligado]", Executar("tap Power"));
            Assert.True(Controlador.Ligado);

            Assert.Contains("[Power: desligado]", Executar("tap Power"));
            Assert.False(Controlador.Ligado);
        }

        [Fact]
        public void MarcarCova_AtualizaContagemDoseRealCovasPorHectareEArea()
        {
            Executar("tap Power");
            // Two fixes 0.001 degree of latitude apart give 111.19 m of path at 6 km/h.
            Gps(-22, -47, 6);
            Gps(-22.001, -47, 6);

            string tela = Executar("tap Marcar manual");

            // The expected figures fit the 3 m distance between lines. 111.19 m × 3 m = 333.57 m²,
            // shown as 0.03 ha. 6 km/h × 3 m = 18000 m²/h, shown as 1.80 ha/h. 1 cova / 0.033357
            // ha ≈ 29.98 covas/ha.
            Assert.Contains(Seguidas("0.03", "ha", "1.80", "ha/h"), tela);
            Assert.Contains(Seguidas("111.19", "m", "Total de covas", "1", "Covas/ha", "29.98"), tela);
        }

        [Fact]
        public void ControladorParado_NaoMarcaNemContaOCaminhoNemAProdutividade()
        {
            Gps(-22, -47, 6);
            Gps(-22.001, -47, 6);
            Executar("tap Marcar manual");
            // With the controller off, marking is refused and the button is disabled.
            Assert.Equal(0, Modelo.TotalDeCovas);
            Assert.Equal(EstadosDoBotao.EstadoDesabilitado, Modelo.OperacaoEstadoBtnMarcarCova);
            Assert.Equal(0, Modelo.ProdutividadeAtual);

            Executar("tap Power");
            // Only the stretch travelled after power-on counts, so the path is 111.19 m, not
            // 222.38 m.
            Gps(-22.002, -47, 6);
            Executar("tap Marcar manual", "tap Marcar manual");

            Assert.Equal(EstadosDoBotao.EstadoNormal, Modelo.OperacaoEstadoBtnMarcarCova);
            Assert.Equal(2, Modelo.TotalDeCovas);
            // DoseReal is path per cova: 111.19 m / 2 covas ≈ 55.60 m, compared to 2 decimals.
            Assert.Equal(111.19 / 2, Modelo.DoseReal, 2);
        }

        [Fact]
        public void DoseTeorica_ConfirmarAplicaECancelarMantem()
        {
            Assert.Contains(Seguidas("[Cancelar]", "Dose teórica (m)", "[Confirmar]", ": [2]"), Executar("tap DoseTeorica"));
            Executar("type 2.5");

            Assert.Contains(Seguidas("Distância entre covas", "2.50"), Executar("tap Confirmar"));
            Assert.Equal(2.5, Controlador.Configuracao<MarcadorDeCovas>().DistanciaEntreCovasEmMetros);

            Executar("tap DoseTeorica", "type 9");
            // Cancel discards the typed 9, and both the screen and the controller keep 2.5.
            Assert.Contains(Seguidas("Distância entre covas", "2.50"), Executar("tap Cancelar"));
            Assert.Equal(2.5, Controlador.Configuracao<MarcadorDeCovas>().DistanciaEntreCovasEmMetros);
        }

        [Fact]
        public void Abas_TrocamATelaEMarcamAAbaAtual()
        {
            string tela = Executar("tap Configuração");
            Assert.Contains("[frmConfiguracaoSistema Sistema]", tela);
            Assert.DoesNotContain("Marcação de covas", tela);
            // The selected tab's frame takes one background color and the other tabs another, so
            // Operação is no longer marked.
            Assert.Equal(Color.FromHex("#43A047"), Root.FindByName<Frame>("frmAbaConfiguracao").BackgroundColor);
            Assert.Equal(Color.FromHex("#3C3C3B"), Root.FindByName<Frame>("frmAbaOperacao").BackgroundColor);

            Assert.Contains("Mapa", Executar("tap Navegação"));
            Assert.Contains("Marcação de covas", Executar("tap Operação"));
        }
    }
}
