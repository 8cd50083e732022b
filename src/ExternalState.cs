using Georeferencing.Core;
using Georeferencing.Core.Servico;
using Verion;
using Verion.Buiders;
using Verion.Maquina.Controlador;
using Verion.Obs;
using Verion.Presentation.Controller;
using Verion.Presentation.Controller.Diff;
using Verion.Presentation.Controller.Scheduler;
using Verion.Presentation.Controller.ThreadPool;

namespace Georeferencing.View
{

    public class ExternalState :
        ConstroiJanela.EstadoExterno,
        ConstroiJanela.Gerente
    {
        public Defer<Gerente> Defer { get; } = new Defer<Gerente>();

    }
}
