/*
 * Base for the UI tests. It starts the whole app on the test platform, keeps its root page, view
 * model and plantation controller, and offers helpers to run text commands, read the screen as
 * text, send GPS messages, and find images and screen positions. Parallel runs are disabled, since
 * popups live in the static PopupNavigation.Instance stack that every test reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Georeferencing.Core.ViewModel;
using Georeferencing.View;
using Host;
using Solribex.Maquina.Controlador;
using Solribex.Maquina.Controlador.TiposControlador.Mensagens;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Georeferencing.Tests
{
    /// <summary>O aplicativo iniciado como o usuário o inicia, com a tela na plataforma.</summary>
    public abstract class TesteDoAplicativo
    {
        protected TesteDoAplicativo()
        {
            // Each of the four values is read from the one before it, so all of them belong to the
            // app just started.
            Plataforma = Plataforma.Iniciar(() => new App());
            Root = (Root)Plataforma.Aplicativo.MainPage;
            Modelo = Root.ModeloApresentacao;
            Controlador = Modelo.ControladorDePlantioViewModel.Controlador;
        }

        protected Plataforma Plataforma { get; }
        protected Root Root { get; }
        protected RootViewModel Modelo { get; }
        protected ControladorDePlantio Controlador { get; }

        protected string Tela => Plataforma.Tela();

        /// <summary>
        /// Runs the commands in order and returns only the screen after the last one.
        /// </summary>
        protected string Executar(params string[] comandos)
        {
            foreach (var comando in comandos)
                Plataforma.Executar(comando);
            return Tela;
        }

        /// <summary>Linhas seguidas na tela.</summary>
        protected static string Seguidas(params string[] linhas) => string.Join(Environment.NewLine, linhas);

        /// <summary>
        /// Sets only position, speed and heading on the message.
        /// </summary>
        protected void Gps(double latitude, double longitude, double velocidade = 0, double rumo = 0) =>
            Controlador.ReceberMensagem(new StatusSensorPosicao { Latitude = latitude, Longitude = longitude, Velocidade = velocidade, Heading = rumo });

        /// <summary>A imagem da Root com essa fonte.</summary>
        protected ImageSource Imagem(string nome)
        {
            // Walks the logical children depth-first, the element itself first. First throws when
            // no image has that source name, which fails the test, and s?.Name skips images
            // without a source.
            IEnumerable<Element> Descendentes(Element e) => e.LogicalChildren.SelectMany(Descendentes).Prepend(e);
            return Descendentes(Root).OfType<Image>().Select(i => i.Source).First(s => s?.Name == nome);
        }

        /// <summary>
        /// Adds the X and Y of the element and of each VisualElement ancestor, stopping at the
        /// first parent that is not one. For example, X 10 inside a parent at X 100 gives 110.
        /// Width and height are the element's own.
        /// </summary>
        protected static Rectangle PosicaoNaTela(VisualElement elemento)
        {
            double x = 0, y = 0;
            for (var e = elemento; e != null; e = e.Parent as VisualElement)
            {
                x += e.X;
                y += e.Y;
            }
            return new Rectangle(x, y, elemento.Width, elemento.Height);
        }
    }
}
