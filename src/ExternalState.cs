/*
 * Implements two ConstroiJanela interfaces and carries one get-only Defer<Gerente> property.
 */
using Georeferencing.Core;
using Georeferencing.Core.Servico;
using Solribex;
using Solribex.Buiders;
using Solribex.Maquina.Controlador;
using Solribex.Obs;
using Solribex.Presentation.Controller;
using Solribex.Presentation.Controller.Diff;
using Solribex.Presentation.Controller.Scheduler;
using Solribex.Presentation.Controller.ThreadPool;

namespace Georeferencing.View
{

    public class ExternalState :
        ConstroiJanela.EstadoExterno,
        ConstroiJanela.Gerente
    {
        /// <summary>
        /// Set inline with no setter, so each ExternalState keeps one Defer for its whole lifetime.
        /// </summary>
        public Defer<Gerente> Defer { get; } = new Defer<Gerente>();

    }
}
