using Georeferencing.Core;
using Georeferencing.Core.Servico;
using Verion;
using Verion.Maquina.Controlador;
using Verion.Maquina.Controlador.Cache.Processamento;
using Verion.Maquina.Controlador.Excessao;
using Verion.Maquina.Controlador.TiposControlador;
using Verion.Maquina.Controlador.TiposControlador.Mensagens;
using Verion.Maquina.Controlador.TiposControlador.Mensagens.Gerentes;
using Verion.Presentation.Controller;
using Verion.Presentation.Controller.Cache;
using Verion.Presentation.Controller.Diff;
using Verion.Presentation.Controller.Negotiation;
using Verion.Presentation.Controller.Scheduler;
using Verion.Presentation.Controller.ThreadPool;
using Verion.Presentation.View.Enviroment;
using Verion.Protocolo;

namespace Georeferencing.View
{
    class InicializadorXamarin : Verion.Presentation.Main.Inicializador
    {
        public InicializadorXamarin() : base(
            scheduler: new InicializadorXamarinSchedulerAndroid()
            )
        {
        }
    }
}
