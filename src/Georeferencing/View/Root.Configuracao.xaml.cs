/*
 * Builds the Root page's configuration screen in code and connects the page to its presenter.
 * CriarConteudoConfiguracao assembles a centre grid of four framed panels (system, GPS, rover,
 * RTK) and a templated presenter, plus a right-hand button bar. Every binding uses the page itself
 * as source, so paths start at ModeloApresentacao on this page. Layout sizes are star weights
 * throughout, so every row and column scales with the available space. SetPresenter must run
 * before InicializarPresenter; otherwise initialisation does nothing.
 */
using System;
using System.Collections.Generic;
using Georeferencing.Core.ViewModel;
using Georeferencing.Traducao;
using PropertyChanged;
using Solribex.Presentation.View;
using Solribex.Presentation.View.Layout.XamarinForms.Controls;
using Solribex.Presentation.View.Layout.XamarinForms.Controls.Figma.BotoesComImagem;
using Solribex.Presentation.View.Layout.XamarinForms.Controls.Figma.BotoesNodo;
using Solribex.Presentation.View.Layout.XamarinForms.Controls.Figma.BotoesPower;
using Solribex.Presentation.View.Popup;
using Solribex.Presentation.View.UseCase;

using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using ContentPresenter = Solribex.Presentation.View.Layout.XamarinForms.Controls.ContentPresenter;

namespace Georeferencing.View
{
    public partial class Root : ContentPage, PresenterBase<RootViewModel, global::Solribex.Void, global::Solribex.Void>
    {
        public void SetPresenter(Presenter<global::Solribex.Void, global::Solribex.Void> presenter)
        {
            // Stores the presenter that InicializarPresenter later initialises.
            Presenter = presenter;
        }

        public void InicializarPresenter()
        {
            // The null-conditional call skips initialisation when no presenter has been set.
            // Errors go to a composite handler built from this page's type and a popup handler
            // tied to this page.
            Presenter?.Inicializar(global::Solribex.Void.Instance, global::Solribex.Void.Instance, global::Solribex.Void.Instance, new CompositePresentationErrorHandler(GetType(), PopupErrorHandler.Create(this)));
        }

        private Grid CriarConteudoConfiguracao()
        {
            // A new scope is created on each call, so the names registered below are unique only
            // within this one content tree.
            var escopo = new NameScope();

            // Only the system node button gets a command binding and a Tapped handler here; the
            // GPS, rover and RTK buttons get only their type and name.
            var botaoSistema = CriarBotaoNodo(escopo, "frmConfiguracaoSistema", EnumTipoBotaoNodo.Sistema);
            botaoSistema.SetBinding(BotaoNodo.ComandoProperty, new Binding("ModeloApresentacao.BtnConfiguracaoSistema", source: this));
            botaoSistema.Tapped += FrmConfiguracaoSistema_OnTapped;

            // Three columns hold icon, spacer and label; the label goes in column 2.
            var gradeDiurno = new Grid { ColumnDefinitions = Colunas(0.188, 0.050, 0.763), RowDefinitions = Linhas(1) };
            gradeDiurno.Children.Add(CriarImagem("Georeferencing.Imagens.icone_dia.png"), 0, 0);
            var rotuloDiurno = CriarRotulo(ListaTextos.ConfiguracaoLabelDiurno, "Fonte24Bold");
            rotuloDiurno.HorizontalOptions = LayoutOptions.CenterAndExpand;
            gradeDiurno.Children.Add(rotuloDiurno, 2, 0);

            // Rows alternate spacing and content: the button sits in row 1 and the day block in
            // row 3. Column 1 is the 0.800 middle column from CriarGradeQuadro.
            var gradeSistema = CriarGradeQuadro(0.065, 0.458, 0.039, 0.098, 0.340);
            gradeSistema.Children.Add(botaoSistema, 1, 1);
            gradeSistema.Children.Add(gradeDiurno, 1, 3);

            var gradeVelocidade = new Grid { ColumnDefinitions = Colunas(0.188, 0.122, 0.300, 0.122, 0.269) };
            gradeVelocidade.Children.Add(CriarImagem("Georeferencing.Imagens.icone_velocidade.png"), 0, 0);
            // N2 gives two decimals, so a speed of 12.345 shows as 12.35, with separators from the
            // current culture.
            gradeVelocidade.Children.Add(CriarRotuloValor("ModeloApresentacao.ControladorDePlantioViewModel.StatusSensorPosicao.Velocidade", "{0:N2}", "Fonte24Bold"), 2, 0);
            gradeVelocidade.Children.Add(CriarRotulo("km/h", "Fonte18VerticalCenter"), 4, 0);

            var gradeDeclinacao = new Grid { ColumnDefinitions = Colunas(0.188, 0.178, 0.300, 0.178, 0.156) };
            gradeDeclinacao.Children.Add(CriarImagem("Georeferencing.Imagens.icone_precisao.png"), 0, 0);
            gradeDeclinacao.Children.Add(CriarRotuloValor("ModeloApresentacao.ControladorDePlantioViewModel.StatusSensorPosicao.DecMagnetica.Centimetre", "{0:N2}", "Fonte24Bold"), 2, 0);
            gradeDeclinacao.Children.Add(CriarRotulo("cm", "Fonte18VerticalCenter"), 4, 0);

            var imagemSatelite = CriarImagem("Georeferencing.Imagens.icone_satelite.png");
            imagemSatelite.VerticalOptions = LayoutOptions.Center;
            var gradeSatelites = new Grid { ColumnDefinitions = Colunas(0.188, 0.050, 0.763) };
            gradeSatelites.Children.Add(imagemSatelite, 0, 0);
            // The "###" format drops zeros, so 7 satellites shows "7" and 0 shows an empty label.
            gradeSatelites.Children.Add(CriarRotuloValor("ModeloApresentacao.ControladorDePlantioViewModel.StatusSensorPosicao.NumSatelites", "{0:###}", "Fonte24Bold", "CenterLabel"), 2, 0);

            // Nine row weights put content in odd rows 1, 3, 5 and 7, with spacer rows between
            // them.
            var gradeGps = CriarGradeQuadro(0.065, 0.458, 0.039, 0.098, 0.039, 0.098, 0.039, 0.098, 0.065);
            gradeGps.Children.Add(CriarBotaoNodo(escopo, "frmConfiguracaoGPS", EnumTipoBotaoNodo.Gps), 1, 1);
            gradeGps.Children.Add(gradeVelocidade, 1, 3);
            gradeGps.Children.Add(gradeDeclinacao, 1, 5);
            gradeGps.Children.Add(gradeSatelites, 1, 7);

            var gradeRover = CriarGradeQuadro(0.065, 0.458, 0.039, 0.098, 0.039, 0.098, 0.039, 0.098, 0.065);
            gradeRover.Children.Add(CriarBotaoNodo(escopo, "frmConfiguracaoRover", EnumTipoBotaoNodo.Rover), 1, 1);
            gradeRover.Children.Add(CriarGradeAngulo("Georeferencing.Imagens.icone_trator_guinada.png", "ModeloApresentacao.AnguloGuinadaAtual"), 1, 3);
            gradeRover.Children.Add(CriarGradeAngulo("Georeferencing.Imagens.icone_trator_inclinacao.png", "ModeloApresentacao.AnguloInclinacaoAtual"), 1, 5);
            gradeRover.Children.Add(CriarGradeAngulo("Georeferencing.Imagens.icone_trator_rotacao.png", "ModeloApresentacao.AnguloRolagemAtual"), 1, 7);

            var gradeRadio = new Grid { ColumnDefinitions = Colunas(0.188, 0.188, 0.300, 0.188, 0.138) };
            gradeRadio.Children.Add(CriarImagem("Georeferencing.Imagens.icone_radio.png"), 0, 0);
            gradeRadio.Children.Add(CriarRotuloValor("ModeloApresentacao.RadioAtual", "{0:N2}", "Fonte24Bold"), 2, 0);
            gradeRadio.Children.Add(CriarRotulo("dB", "Fonte18VerticalCenter"), 4, 0);

            var gradeRtk = CriarGradeQuadro(0.065, 0.458, 0.039, 0.098, 0.039, 0.098, 0.039, 0.098, 0.065);
            gradeRtk.Children.Add(CriarBotaoNodo(escopo, "frmConfiguracaoRTK", EnumTipoBotaoNodo.Rtk), 1, 1);
            gradeRtk.Children.Add(CriarRotulo("Sinal", "Fonte24Bold", "CenterLabel"), 1, 3);
            gradeRtk.Children.Add(CriarImagem("Georeferencing.Imagens.sinal_3.png"), 1, 5);
            gradeRtk.Children.Add(gradeRadio, 1, 7);

            // The template is looked up first in page resources and then in application resources;
            // the cast yields null if neither has the key.
            var apresentador = new ContentPresenter { ItemTemplate = (DataTemplate)BuscarRecurso("SelectorConfiguracao") };
            // The presenter's value follows the controller type, so its content changes with
            // TipoControlador.
            apresentador.SetBinding(ContentPresenter.ValueProperty, new Binding("ModeloApresentacao.ControladorDePlantioViewModel.TipoControlador", source: this));

            // Margin columns of 0.043 alternate with panel columns of 0.196, which places the four
            // panels in columns 1, 3, 5 and 7. Panels go in row 1 and the presenter in row 3.
            var gradeCentro = new Grid
            {
                ColumnDefinitions = Colunas(0.043, 0.196, 0.043, 0.196, 0.043, 0.196, 0.043, 0.196, 0.043),
                RowDefinitions = Linhas(0.151, 0.398, 0.086, 0.234, 0.130)
            };
            Nomear(escopo, gradeCentro, "GridConfiguracaoCentro");
            gradeCentro.Children.Add(CriarQuadro(gradeSistema), 1, 1);
            gradeCentro.Children.Add(CriarQuadro(gradeGps), 3, 1);
            gradeCentro.Children.Add(CriarQuadro(gradeRover), 5, 1);
            gradeCentro.Children.Add(CriarQuadro(gradeRtk), 7, 1);
            // Add with left, right, top and bottom uses exclusive right and bottom edges, so this
            // spans columns 1 to 7 of row 3 only.
            gradeCentro.Children.Add(apresentador, 1, 8, 3, 4);

            var botaoConfiguracao = new BotaoComImagem();
            // This button gets a type but no command binding here.
            botaoConfiguracao.SetValue(BotaoComImagem.TipoBotaoProperty, EnumBotaoComImagem.Configuracao);

            var botaoDoseTeorica = new BotaoComImagem();
            botaoDoseTeorica.SetBinding(BotaoComImagem.ComandoProperty, new Binding("ModeloApresentacao.BtnDoseTeorica", source: this));
            botaoDoseTeorica.SetValue(BotaoComImagem.TipoBotaoProperty, EnumBotaoComImagem.DoseTeorica);

            var botaoIniciarParar = new BotaoPower();
            botaoIniciarParar.SetBinding(BotaoPower.ComandoProperty, new Binding("ModeloApresentacao.ControladorDePlantioViewModel.IniciarPararControladorDePlantio", source: this));
            botaoIniciarParar.SetBinding(BotaoPower.LigadoProperty, new Binding("ModeloApresentacao.ControladorDePlantioViewModel.EstaFuncionando", source: this));

            // Thirteen rows alternate 0.020 spacers with 0.143 slots. Buttons fill slots 1, 9 and
            // 11, and slots 3, 5 and 7 stay empty.
            var barraDireita = new Grid
            {
                StyleClass = new List<string> { "GridBarraDireita" },
                ColumnDefinitions = Colunas(0.067, 0.846, 0.087),
                RowDefinitions = Linhas(0.020, 0.143, 0.020, 0.143, 0.020, 0.143, 0.020, 0.143, 0.020, 0.143, 0.020, 0.143, 0.020)
            };
            barraDireita.Children.Add(botaoConfiguracao, 1, 1);
            barraDireita.Children.Add(botaoDoseTeorica, 1, 9);
            barraDireita.Children.Add(botaoIniciarParar, 1, 11);

            // Splits the width into roughly 88.7% for the centre grid and 11.3% for the button
            // bar.
            var grade = new Grid { ColumnDefinitions = Colunas(0.887, 0.113) };
            // Attaching the scope to the outer grid makes the names registered while building
            // resolvable from this tree.
            NameScope.SetNameScope(grade, escopo);
            grade.Children.Add(gradeCentro, 0, 0);
            grade.Children.Add(barraDireita, 1, 0);
            return grade;
        }

        private Grid CriarGradeAngulo(string imagem, string caminho)
        {
            // The value goes in column 2. The degree sign spans columns 3 and 4 (right edge 5 is
            // exclusive) so it has room to align to the end.
            var grade = new Grid { ColumnDefinitions = Colunas(0.188, 0.278, 0.213, 0.278, 0.044) };
            grade.Children.Add(CriarImagem(imagem), 0, 0);
            grade.Children.Add(CriarRotuloValor(caminho, "{0:N2}", "Fonte24Bold"), 2, 0);
            grade.Children.Add(CriarRotulo("º", "Fonte24Bold", "EndLabel"), 3, 5, 0, 1);
            return grade;
        }

        private ProportionalLabel CriarRotuloValor(string caminho, string formato, params string[] classes)
        {
            // The style classes are copied from the params array; with no classes the list is
            // empty.
            var rotulo = new ProportionalLabel { StyleClass = new List<string>(classes) };
            // The binding source is the page, so the path is resolved from this page rather than
            // from its BindingContext.
            rotulo.SetBinding(Label.TextProperty, new Binding(caminho, stringFormat: formato, source: this));
            return rotulo;
        }

        private object BuscarRecurso(string chave)
        {
            object recurso;
            // Page resources take precedence over application resources for the same key.
            if (Resources != null && Resources.TryGetValue(chave, out recurso))
                return recurso;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(chave, out recurso))
                return recurso;
            // Returns null when neither dictionary holds the key or neither exists.
            return null;
        }

        private static BotaoNodo CriarBotaoNodo(INameScope escopo, string nome, EnumTipoBotaoNodo tipo)
        {
            var botao = new BotaoNodo();
            botao.SetValue(BotaoNodo.TipoBotaoProperty, tipo);
            Nomear(escopo, botao, nome);
            return botao;
        }

        private static void Nomear(INameScope escopo, Element elemento, string nome)
        {
            // The element is registered under the name in the given scope, and StyleId is set to
            // the same name.
            escopo.RegisterName(nome, elemento);
            elemento.StyleId = nome;
        }

        private static Frame CriarQuadro(Grid conteudo)
        {
            return new Frame { StyleClass = new List<string> { "FrameBase" }, Content = conteudo };
        }

        private static Grid CriarGradeQuadro(params double[] linhas)
        {
            // Columns are fixed at 10% margin, 80% content and 10% margin; the caller supplies
            // only the row weights.
            return new Grid { ColumnDefinitions = Colunas(0.100, 0.800, 0.100), RowDefinitions = Linhas(linhas) };
        }

        private static ImageSolribex CriarImagem(string arquivo)
        {
            // The name is an embedded-resource manifest name, so the image loads from assembly
            // resources, not from a file path.
            return new ImageSolribex { Source = ImageSource.FromResource(arquivo) };
        }

        private static ProportionalLabel CriarRotulo(string texto, params string[] classes)
        {
            return new ProportionalLabel { Text = texto, StyleClass = new List<string>(classes) };
        }

        /// <summary>
        /// Star widths share the space in proportion to their weights: each column gets weight
        /// divided by the sum. For example, (0.188, 0.050, 0.763) sums to 1.001, so the first
        /// column gets about 18.8%.
        /// </summary>
        private static ColumnDefinitionCollection Colunas(params double[] pesos)
        {
            var colunas = new ColumnDefinitionCollection();
            foreach (var peso in pesos)
                colunas.Add(new ColumnDefinition { Width = new GridLength(peso, GridUnitType.Star) });
            return colunas;
        }

        private static RowDefinitionCollection Linhas(params double[] pesos)
        {
            // Works like Colunas but builds row heights, with the same proportional star
            // weighting.
            var linhas = new RowDefinitionCollection();
            foreach (var peso in pesos)
                linhas.Add(new RowDefinition { Height = new GridLength(peso, GridUnitType.Star) });
            return linhas;
        }
    }
}
