namespace Georeferencing.Core.Model
{
    /// <summary>Configuração do marcador de covas: marca uma cova a cada DistanciaEntreCovasEmMetros.</summary>
    public class MarcadorDeCovas : ConfiguracaoDoControlador
    {
        public double DistanciaEntreCovasEmMetros { get; set; } = 2;

        public int TempoDeAcionamentoEmMiliSegundos { get; set; } = 500;
    }
}
