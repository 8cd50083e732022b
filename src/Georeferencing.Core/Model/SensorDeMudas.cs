namespace Georeferencing.Core.Model
{
    /// <summary>Configuração do sensor de mudas.</summary>
    public class SensorDeMudas : ConfiguracaoDoControlador
    {
    }
}
