// Stand-in for the Solribex presentation framework: presenters, presentation models, the navigation
// controller that shows a presenter's page while it runs, error handlers and the message center.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Solribex.Presentation.View.UseCase;
using Xamarin.Forms;

namespace Solribex
{
    public sealed class Void
    {
        public static readonly Void Instance = new Void();

        private Void() { }
    }
}

namespace Solribex.Validation
{
    public static class Requires
    {
        public static T NotNull<T>(T value, string name) where T : class =>
            value ?? throw new ArgumentNullException(name);

        public static string NotNullOrEmpty(string value, string name) =>
            string.IsNullOrEmpty(value) ? throw new ArgumentException($"{name} não pode ser vazio.", name) : value;
    }
}

namespace Solribex.Presentation.View.UseCase
{
    public interface Presenter { }

    public interface LifecycleStep { }

    public interface Presenter<TIn, TOut> : Presenter
    {
        Task<TOut> RunAsync(TIn input, PresentationExecutionContext context, CancellationToken cancellationToken = default);
    }

    public interface LifecycleStep<TIn, TOut> : LifecycleStep { }

    public interface PresenterBase<TViewModel, TIn, TOut> : Presenter<TIn, TOut>, LifecycleStep<TIn, TOut>, IDisposable, PresenterHandle
    {
        TViewModel ModeloApresentacao { get; }
    }
}

namespace Solribex.Presentation.View
{
    public interface PresenterHandle
    {
        string Title { get; }
    }

    public sealed class PresentationExecutionContext
    {
        public PresentationExecutionContext(object contexto = null, object estado = null)
        {
            Contexto = contexto;
            Estado = estado;
        }

        public object Contexto { get; }
        public object Estado { get; }
    }

    /// <summary>Base of the view models: a run ends when the model gives its result.</summary>
    public abstract class PresentationModelBase<TIn, TOut>
    {
        private TaskCompletionSource<TOut> execucao;

        public Task<TOut> RunAsync(TIn input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            execucao = new TaskCompletionSource<TOut>(TaskCreationOptions.RunContinuationsAsynchronously);
            cancellationToken.Register(() => execucao.TrySetCanceled());
            Iniciar(input);
            return execucao.Task;
        }

        protected virtual void Iniciar(TIn entrada) { }

        protected void Finalizar(TOut resultado) => execucao?.TrySetResult(resultado);
    }

    public enum NavigationAction { Popup, Modal }

    public class NavigationController
    {
        /// <summary>Shows the presenter's page (a popup page as a popup, any other page modally), runs it, hides it and returns its result.</summary>
        public async Task<TOut> RunAsync<TIn, TOut>(Presenter<TIn, TOut> presenter, TIn input, NavigationAction action)
        {
            var pagina = (Page)presenter;
            var popup = pagina as PopupPage;
            if (popup != null)
                await PopupNavigation.Instance.PushAsync(popup);
            else
                await Application.Current.MainPage.Navigation.PushModalAsync(pagina);
            try
            {
                return await presenter.RunAsync(input, new PresentationExecutionContext(), CancellationToken.None);
            }
            finally
            {
                var modais = Application.Current.MainPage.Navigation.ModalStack;
                if (popup != null && PopupNavigation.Instance.PopupStack.Contains(popup))
                    await PopupNavigation.Instance.RemovePageAsync(popup);
                else if (modais.Count > 0 && modais[modais.Count - 1] == pagina)
                    await Application.Current.MainPage.Navigation.PopModalAsync();
            }
        }
    }

    public static class PresenterExtensions
    {
        public static ConfiguredTaskAwaitable<T> WithSync<T>(this Task<T> tarefa) => tarefa.ConfigureAwait(true);

        /// <summary>Starts the application's main presenter; when its run ends the application leaves its main page.</summary>
        public static async void Inicializar<TIn, TOut>(this Presenter<TIn, TOut> presenter, TIn entrada, object contexto, object estado,
            PresentationErrorHandler tratadorDeErro)
        {
            try
            {
                await presenter.RunAsync(entrada, new PresentationExecutionContext(contexto, estado));
                if (Application.Current.MainPage == presenter)
                    Application.Current.MainPage = null;
            }
            catch (Exception excecao)
            {
                tratadorDeErro.Handle(presenter.GetType(), excecao);
            }
        }
    }

    public interface PresentationErrorHandler
    {
        void Handle(Type origem, Exception excecao);
    }

    public sealed class CompositePresentationErrorHandler : PresentationErrorHandler
    {
        private readonly Type origem;
        private readonly PresentationErrorHandler[] tratadores;

        public CompositePresentationErrorHandler(Type origem, params PresentationErrorHandler[] tratadores)
        {
            this.origem = origem;
            this.tratadores = tratadores;
        }

        public void Handle(Type origemDoErro, Exception excecao)
        {
            foreach (var tratador in tratadores)
                tratador.Handle(origem, excecao);
        }
    }

    public sealed class MessageCenterRenderEngine
    {
        /// <param name="textos">Title, message and button.</param>
        public MessageCenterRenderEngine(List<string> textos) => Textos = textos;

        public List<string> Textos { get; }
    }

    public static class MessageCenter
    {
        public static void Post(MessageCenterRenderEngine mensagem) =>
            Application.Current.MainPage.DisplayAlert(mensagem.Textos[0], mensagem.Textos[1], mensagem.Textos[2]);
    }
}

namespace Solribex.Presentation.View.Popup
{
    public sealed class PopupErrorHandler : PresentationErrorHandler
    {
        private readonly Page pagina;

        private PopupErrorHandler(Page pagina) => this.pagina = pagina;

        public static PopupErrorHandler Create(Page pagina) => new PopupErrorHandler(pagina);

        public void Handle(Type origem, Exception excecao) => pagina.DisplayAlert(origem.Name, excecao.Message, "OK");
    }
}
