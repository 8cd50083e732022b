// Stand-in for the Android platform under the app: one main thread that runs every continuation, a
// 1280 x 800 screen that lays the pages out, the back button, alerts, and the user's taps and typing.
// Nothing is drawn: the screen is printed as text (labels, values, what can be tapped).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Host
{
    public sealed class Plataforma
    {
        private static readonly Rectangle Tela1280x800 = new Rectangle(0, 0, 1280, 800);

        private readonly FilaPrincipal filaPrincipal = new FilaPrincipal();
        private readonly Queue<AlertArguments> alertas = new Queue<AlertArguments>();
        private Page paginaPrincipal;

        private Plataforma() { }

        public Application Aplicativo { get; private set; }

        /// <summary>O aplicativo deixou a sua página principal.</summary>
        public bool Encerrado { get; private set; }

        public static Plataforma Iniciar(Func<Application> criarAplicativo)
        {
            var plataforma = new Plataforma();
            plataforma.NoMainThread();
            CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            MessagingCenter.Subscribe<Page, AlertArguments>(plataforma, Page.AlertSignalName, (pagina, alerta) => plataforma.alertas.Enqueue(alerta));
            plataforma.Aplicativo = criarAplicativo();
            plataforma.paginaPrincipal = plataforma.Aplicativo.MainPage;
            plataforma.paginaPrincipal.Layout(Tela1280x800);
            plataforma.paginaPrincipal.SendAppearing();
            plataforma.Processar();
            return plataforma;
        }

        public string Executar(string comando)
        {
            var partes = comando.Trim().Split(' ', 2);
            string argumento = partes.Length > 1 ? partes[1].Trim() : "";
            switch (partes[0])
            {
                case "tap":
                    Tocar(argumento);
                    break;
                case "type":
                    int espaco = argumento.LastIndexOf(' ');
                    Digitar(espaco < 0 ? null : argumento.Substring(0, espaco), argumento.Substring(espaco + 1));
                    break;
                case "back":
                    Voltar();
                    break;
                case "answer":
                    Responder(argumento);
                    break;
                default:
                    throw new InvalidOperationException("Comandos: tap <nome ou texto>, type [<nome ou texto>] <valor>, back, answer <botão>.");
            }
            return Tela();
        }

        /// <summary>Toca o elemento com esse nome ou texto: uma entrada recebe o foco; outro elemento, o toque dele ou do que o contém.
        /// Com um popup aberto, tocar fora dele é tocar o seu fundo.</summary>
        public void Tocar(string alvo)
        {
            NoMainThread();
            var popUp = PopupNavigation.Instance.PopupStack.LastOrDefault();
            Func<Element, bool> tocavel = e => e is Entry || Tocavel(e) != null;
            var elemento = popUp == null || Descendentes(popUp).Any(e => tocavel(e) && Nomeado(e, alvo)) ? Encontrar(alvo, tocavel) : null;
            if (elemento == null)
                popUp.SendBackgroundClick();
            else if (elemento is Entry entrada)
                entrada.Focus();
            else
            {
                var view = Tocavel(elemento);
                foreach (var toque in view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
                    toque.SendTapped(view);
            }
            Processar();
        }

        /// <summary>Digita numa entrada (ou escolhe o item de um seletor) com esse nome ou texto; sem alvo, na entrada
        /// com o foco ou na única entrada da página de cima.</summary>
        public void Digitar(string alvo, string texto)
        {
            NoMainThread();
            var entradas = Descendentes(Paginas().First()).OfType<Entry>().ToList();
            var elemento = alvo != null ? Encontrar(alvo, e => e is Entry || e is Picker) : entradas.FirstOrDefault(e => e.IsFocused) ?? entradas.Single();
            if (elemento is Picker seletor)
                seletor.SelectedIndex = seletor.ItemsSource.Cast<object>().Select(i => i.ToString()).ToList().IndexOf(texto);
            else
                ((Entry)elemento).Text = texto;
            Processar();
        }

        /// <summary>O botão voltar do Android: vai para a página de cima; a que não o trata se fecha.</summary>
        public void Voltar()
        {
            NoMainThread();
            var navegacao = Aplicativo.MainPage.Navigation;
            if (alertas.Count > 0)
                alertas.Dequeue().SetResult(false);
            else if (navegacao.ModalStack.Count > 0)
            {
                if (!navegacao.ModalStack.Last().SendBackButtonPressed())
                    navegacao.PopModalAsync();
            }
            else if (!Aplicativo.MainPage.SendBackButtonPressed())
                Encerrar();
            Processar();
        }

        /// <summary>Responde ao alerta na tela com um de seus botões.</summary>
        public void Responder(string botao)
        {
            NoMainThread();
            var alerta = alertas.Count > 0 ? alertas.Peek() : throw new InvalidOperationException("Não há alerta na tela.");
            if (botao != alerta.Accept && botao != alerta.Cancel)
                throw new InvalidOperationException($"O alerta não tem o botão \"{botao}\".");
            alertas.Dequeue().SetResult(botao == alerta.Accept);
            Processar();
        }

        /// <summary>Processa o que chega ao main thread até a condição valer (um tempo do controlador, por exemplo).</summary>
        public void Esperar(Func<bool> condicao)
        {
            NoMainThread();
            var limite = DateTime.UtcNow.AddSeconds(10);
            while (!condicao() && DateTime.UtcNow < limite)
                filaPrincipal.Executar(TimeSpan.FromMilliseconds(20));
            Processar();
        }

        public string Tela()
        {
            var texto = new StringBuilder();
            foreach (var pagina in Paginas().Reverse())
            {
                texto.AppendLine($"== {pagina.GetType().Name} ==");
                Escrever(pagina, texto);
            }
            foreach (var alerta in alertas.Take(1))
                texto.AppendLine($"== Alerta: {alerta.Title} ==").AppendLine(alerta.Message)
                    .AppendLine(string.Join(" ", new[] { alerta.Accept, alerta.Cancel }.Where(b => b != null).Select(b => $"[{b}]")));
            if (Encerrado)
                texto.AppendLine("== Aplicativo encerrado ==");
            return texto.ToString();
        }

        /// <summary>Quem chama a plataforma está no main thread: as continuações voltam para a fila dele.</summary>
        private void NoMainThread() => SynchronizationContext.SetSynchronizationContext(filaPrincipal);

        private void Encerrar()
        {
            paginaPrincipal.SendDisappearing();
            Encerrado = true;
        }

        /// <summary>Executa o que chegou ao main thread e refaz o leiaute das páginas na tela.</summary>
        public void Processar()
        {
            NoMainThread();
            filaPrincipal.Executar(TimeSpan.Zero);
            if (Aplicativo.MainPage == null)
            {
                if (!Encerrado)
                    Encerrar();
                return;
            }
            foreach (var pagina in Paginas())
                pagina.Layout(Tela1280x800);
            filaPrincipal.Executar(TimeSpan.Zero);
        }

        /// <summary>As páginas na tela, a de cima primeiro: popups, páginas modais, a página principal.</summary>
        private IEnumerable<Page> Paginas() => Aplicativo.MainPage == null ? Enumerable.Empty<Page>()
            : PopupNavigation.Instance.PopupStack.Reverse<Page>()
                .Concat(Aplicativo.MainPage.Navigation.ModalStack.Reverse())
                .Append(Aplicativo.MainPage);

        /// <summary>O elemento útil com esse nome ou texto, na página mais de cima que o tem.</summary>
        public Element Encontrar(string alvo, Func<Element, bool> util = null)
        {
            foreach (var pagina in Paginas())
            {
                var elementos = Descendentes(pagina).Where(util ?? (e => true)).ToList();
                var elemento = elementos.FirstOrDefault(e => e.StyleId == alvo)
                    ?? elementos.FirstOrDefault(e => Texto(e) == alvo)
                    ?? elementos.FirstOrDefault(e => Nomeado(e, alvo));
                if (elemento != null)
                    return elemento;
            }
            throw new InvalidOperationException($"Nada na tela se chama \"{alvo}\".");
        }

        private static bool Nomeado(Element elemento, string alvo) => elemento.StyleId == alvo || Texto(elemento)?.StartsWith(alvo) == true;

        private static IEnumerable<Element> Descendentes(Element elemento) =>
            new[] { elemento }.Concat(elemento.LogicalChildren.Where(e => !(e is VisualElement v) || v.IsVisible).SelectMany(Descendentes));

        private static View Tocavel(Element elemento)
        {
            for (var e = elemento; e != null; e = e.Parent)
                if (e is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
                    return view;
            return null;
        }

        private static string Texto(Element elemento) => elemento switch
        {
            Label rotulo => rotulo.Text,
            Entry entrada => entrada.Placeholder ?? entrada.Text,
            Picker seletor => seletor.SelectedIndex >= 0 ? seletor.ItemsSource[seletor.SelectedIndex]?.ToString() : null,
            _ => null,
        };

        private static void Escrever(Element elemento, StringBuilder texto)
        {
            if (elemento is VisualElement visual && !visual.IsVisible)
                return;
            if (elemento is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
            {
                var rotulos = Descendentes(view).OfType<Label>().Select(l => l.Text).Where(t => !string.IsNullOrEmpty(t));
                texto.AppendLine($"[{string.Join(" ", new[] { view.StyleId }.Concat(rotulos).Where(t => t != null))}]");
                return;
            }
            switch (elemento)
            {
                case Label rotulo when !string.IsNullOrEmpty(rotulo.Text):
                    texto.AppendLine(rotulo.Text);
                    break;
                case Entry entrada:
                    texto.AppendLine($"{entrada.Placeholder ?? entrada.StyleId}: [{entrada.Text}]");
                    break;
                case Picker seletor:
                    texto.AppendLine($"{string.Join(" | ", seletor.ItemsSource.Cast<object>())}: [{Texto(seletor)}]");
                    break;
                case Image imagem when imagem.StyleId != null:
                    texto.AppendLine($"({imagem.StyleId}: {imagem.Source?.Name ?? "-"})");
                    break;
                case ActivityIndicator carregando when carregando.IsRunning:
                    texto.AppendLine("(carregando)");
                    break;
            }
            foreach (var filho in elemento.LogicalChildren)
                Escrever(filho, texto);
        }

        private sealed class FilaPrincipal : SynchronizationContext
        {
            private readonly BlockingCollection<(SendOrPostCallback Acao, object Estado)> fila = new BlockingCollection<(SendOrPostCallback, object)>();

            public override void Post(SendOrPostCallback d, object state) => fila.Add((d, state));

            public override void Send(SendOrPostCallback d, object state) => d(state);

            /// <summary>Executa o que está na fila; espera até o tempo dado pelo primeiro item.</summary>
            public void Executar(TimeSpan espera)
            {
                while (fila.TryTake(out var item, espera))
                {
                    item.Acao(item.Estado);
                    espera = TimeSpan.Zero;
                }
            }
        }
    }
}
