using System.Collections.Generic;
using Verion.Presentation.Controller.Scheduler;
using Verion.Presentation.Main;

namespace Georeferencing.View
{
    public class InicializadorXamarinSchedulerAndroid : InicializadorScheduler
    {
        public IScheduler Iniciar(Stack<Moldura> entrada, Stack<Moldura> passado, Stack<Moldura> futuro, Stack<Moldura> saida)
        {
            return new SchedulerMainThreadXamarin(entrada, passado, futuro, saida);
        }
    }
}
