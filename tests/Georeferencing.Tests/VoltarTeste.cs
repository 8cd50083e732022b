/*
 * Checks the back button in each situation: open popups, the idle root, a running operation, and
 * the timing entries the root records.
 */
using System.Linq;
using Rg.Plugins.Popup.Services;
using Xunit;

namespace Georeferencing.Tests
{
    public class VoltarTeste : TesteDoAplicativo
    {
        [Fact]
        public void ComPopUpsAbertos_FechaOsPopUps()
        {
            Executar("tap Configuração", "tap Marcador", "tap Configuração avançada");
            // Both the Marcador popup and its advanced popup are open.
            Assert.Equal(2, PopupNavigation.Instance.PopupStack.Count);

            // A single back closes both popups and keeps the app running.
            Executar("back");

            Assert.Empty(PopupNavigation.Instance.PopupStack);
            Assert.False(Plataforma.Encerrado);
        }

        [Fact]
        public void SemOperacao_DeixaARoot()
        {
            Assert.Contains("== Aplicativo encerrado ==", Executar("back"));
        }

        [Fact]
        public void ComOperacao_PerguntaAvisaNoNaoESaiNoSim()
        {
            Executar("tap Power");
            Assert.Contains(Seguidas("== Alerta: Atenção ==", "Existe uma operação em andamento, deseja sair? O controlador de plantio continuará ligado.", "[Sim] [Não]"),
                Executar("back"));

            // Answering Não shows a second notice with only Confirmar, and the app stays open.
            Assert.Contains(Seguidas("== Alerta: Atenção ==", "Existe uma operação em andamento, deseja sair?", "[Confirmar]"), Executar("answer Não"));
            Assert.DoesNotContain("Alerta", Executar("answer Confirmar"));
            Assert.False(Plataforma.Encerrado);

            Executar("back", "answer Sim");
            Assert.True(Plataforma.Encerrado);
            // Answering Sim ends the app and clears its main page.
            Assert.Null(Plataforma.Aplicativo.MainPage);
        }

        [Fact]
        public void Tempos_AparecerDesaparecerEVoltarSaoMedidos()
        {
            Executar("tap DoseTeorica", "tap Cancelar", "back");

            // Keys are compared in order and as spelled. Opening the dose editor hides the root,
            // and cancelling shows it again.
            Assert.Equal(new[] { "RootAppering", "RootBackDisappeaering", "RootAppering", "RootBackButtonBressed", "RootBackDisappeaering" },
                Root.ListaDeTempoPorTela.Select(t => t.Key));
            // Every recorded value must lie between 0 and 1 inclusive.
            Assert.All(Root.ListaDeTempoPorTela, t => Assert.InRange(t.Value, 0, 1));
        }
    }
}
