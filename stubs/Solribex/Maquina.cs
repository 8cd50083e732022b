// Stand-in for the planting controller on the tractor (a device) and for the user session service.
// The controller keeps the configuration sent to it, starts and stops, marks a pit when told and reports
// it, actuates the marker for a set time and reports it, and passes on the GPS / rover / RTK status
// messages handed to it. It computes nothing that the app computes.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Solribex.Maquina.Controlador.TiposControlador.Mensagens;
using Solribex.Maquina.Controlador.TiposControlador.Mensagens.ModuloPlantio.MarcadoresDeCovas.Dados;

namespace Solribex.Maquina.Controlador.TiposControlador.Mensagens.ModuloPlantio.MarcadoresDeCovas.Dados
{
    public enum EstadoDoMarcadorDeCovas { Provisorio, Definitivo, ProvisorioManual, DefinitivoManual }
}

namespace Solribex.Maquina.Controlador.TiposControlador.Mensagens
{
    public sealed class Distancia
    {
        public Distancia(double metre) => Metre = metre;
        public double Metre { get; }
        public double Centimetre => Metre * 100;
    }

    /// <summary>GPS status: position (degrees), heading (degrees), speed (km/h), precision and satellites.</summary>
    public sealed class StatusSensorPosicao
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Heading { get; set; }
        public double Velocidade { get; set; }
        public Distancia DecMagnetica { get; set; }
        public int NumSatelites { get; set; }
    }

    /// <summary>Rover status: yaw, pitch and roll of the tractor (degrees).</summary>
    public sealed class StatusRover
    {
        public double AnguloGuinada { get; set; }
        public double AnguloInclinacao { get; set; }
        public double AnguloRolagem { get; set; }
    }

    /// <summary>RTK status: radio signal (dB).</summary>
    public sealed class StatusRtk
    {
        public double Radio { get; set; }
    }
}

namespace Solribex.Maquina.Controlador
{
    public class ControladorDePlantio
    {
        private readonly Dictionary<Type, object> configuracoes = new Dictionary<Type, object>();

        public event EventHandler<EstadoDoMarcadorDeCovas> CovaMarcada;
        public event EventHandler<bool> MarcadorAcionado;
        public event EventHandler<object> MensagemRecebida;

        public bool Ligado { get; private set; }

        public void Configurar<T>(T configuracao) => configuracoes[typeof(T)] = configuracao;

        public T Configuracao<T>() => configuracoes.TryGetValue(typeof(T), out var configuracao) ? (T)configuracao : default;

        public void Iniciar() => Ligado = true;

        public void Parar() => Ligado = false;

        public void MarcarCova() => CovaMarcada?.Invoke(this, EstadoDoMarcadorDeCovas.ProvisorioManual);

        public async Task AcionarMarcador(int milissegundos)
        {
            MarcadorAcionado?.Invoke(this, true);
            await Task.Delay(milissegundos);
            MarcadorAcionado?.Invoke(this, false);
        }

        /// <summary>A status message from the GPS, the rover or the RTK radio (StatusSensorPosicao, StatusRover, StatusRtk).</summary>
        public void ReceberMensagem(object mensagem) => MensagemRecebida?.Invoke(this, mensagem);
    }
}

namespace Solribex.AplicationServices
{
    public class MapaPlanejamentoTrabalho
    {
        public object Mapa { get; set; }
    }

    public class PlanejamentoTrabalho
    {
        public List<MapaPlanejamentoTrabalho> MapasPlanejamentoTrabalho { get; } = new List<MapaPlanejamentoTrabalho>();
    }

    /// <summary>The signed-in user's session: a plain stand-in holding the work plan and its maps.</summary>
    public class SessaoUsuario
    {
        public PlanejamentoTrabalho PlanejamentoTrabalho { get; } = new PlanejamentoTrabalho();
    }
}
