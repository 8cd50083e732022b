/*
 * Subclasses the Solribex initializer so that its scheduler comes from
 * InicializadorXamarinSchedulerAndroid. That factory builds schedulers that run work on the
 * Xamarin main thread.
 */
using Georeferencing.Core;
using Georeferencing.Core.Servico;
using Solribex;
using Solribex.Maquina.Controlador;
using Solribex.Maquina.Controlador.Cache.Processamento;
using Solribex.Maquina.Controlador.Excessao;
using Solribex.Maquina.Controlador.TiposControlador;
using Solribex.Maquina.Controlador.TiposControlador.Mensagens;
using Solribex.Maquina.Controlador.TiposControlador.Mensagens.Gerentes;
using Solribex.Presentation.Controller;
using Solribex.Presentation.Controller.Cache;
using Solribex.Presentation.Controller.Diff;
using Solribex.Presentation.Controller.Negotiation;
using Solribex.Presentation.Controller.Scheduler;
using Solribex.Presentation.Controller.ThreadPool;
using Solribex.Presentation.View.Enviroment;
using Solribex.Protocolo;

namespace Georeferencing.View
{
    /// <summary>
    /// With no access modifier, the class is internal to this assembly.
    /// </summary>
    class InicializadorXamarin : Solribex.Presentation.Main.Inicializador
    {
        /// <summary>
        /// A new factory is made per initializer and passed through the base constructor's named
        /// scheduler argument.
        /// </summary>
        public InicializadorXamarin() : base(
            scheduler: new InicializadorXamarinSchedulerAndroid()
            )
        {
        }
    }
}
