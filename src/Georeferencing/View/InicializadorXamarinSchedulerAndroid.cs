/*
 * Factory that the Xamarin initializer uses to create its scheduler.
 */
using System.Collections.Generic;
using Solribex.Presentation.Controller.Scheduler;
using Solribex.Presentation.Main;

namespace Georeferencing.View
{
    public class InicializadorXamarinSchedulerAndroid : InicializadorScheduler
    {
        /// <summary>
        /// Passes the four Moldura stacks, in order and unchanged, to a new
        /// SchedulerMainThreadXamarin on each call.
        /// </summary>
        public IScheduler Iniciar(Stack<Moldura> entrada, Stack<Moldura> passado, Stack<Moldura> futuro, Stack<Moldura> saida)
        {
            return new SchedulerMainThreadXamarin(entrada, passado, futuro, saida);
        }
    }
}
