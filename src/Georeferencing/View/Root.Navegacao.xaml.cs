/*
 * Builds the navigation screen of the Root page in code and returns its outer container. A
 * two-column outer grid holds two parts. The first is an operations grid layering a map, a
 * planting-marker indicator, a stack of speed, distance and rate indicators, and a bottom bar of
 * zoom and centring buttons. The second is a right-hand bar of mode buttons ending in a power
 * toggle. Live values come from bindings whose Source is the page itself, with paths that start at
 * its ModeloApresentacao property, so they resolve without depending on BindingContext. Some
 * controls get fixed literal values instead of bindings.
 */
using System.Collections.Generic;
using Georeferencing.Core.ViewModel;
using Georeferencing.Traducao;
using Solribex.Presentation.View.Components.XamarinForms;
using Solribex.Presentation.View.Layout.XamarinForms.Controls.Figma.BotoesComImagem;
using Solribex.Presentation.View.Layout.XamarinForms.Controls.Figma.BotoesPower;
using Solribex.Presentation.View.Layout.XamarinForms.Controls.Figma.IndicadoresFlutuantes;
using Solribex.Presentation.View.UseCase;
using Xamarin.Forms;

namespace Georeferencing.View
{
    public partial class Root : ContentPage, PresenterBase<RootViewModel, Solribex.Void, Solribex.Void>
    {
        /// <summary>
        /// Returns the outer Grid typed as object. Each call creates a new, independent tree of
        /// controls, and each control gets its own bindings.
        /// </summary>
        internal object LoadNavegacaoTemplate()
        {
            // Star widths are relative weights, so on a 1000 px wide page column 0 gets about 887
            // px for the operations area and column 1 gets about 113 px for the right-hand button
            // bar.
            Grid gridCentral = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(0.887, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(0.113, GridUnitType.Star) },
                },
            };

            // Five columns (weights summing to 1.001) and five rows (summing to 1.0). Columns 1
            // and 3 are the side slots used by the indicators, and the wide column 2 in between
            // leaves the map visible. Row 4 is the bottom bar.
            Grid gridOperacoes = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition{Width = new GridLength(0.008,GridUnitType.Star)},
                    new ColumnDefinition{Width = new GridLength(0.161,GridUnitType.Star)},
                    new ColumnDefinition{Width = new GridLength(0.667,GridUnitType.Star)},
                    new ColumnDefinition{Width = new GridLength(0.161,GridUnitType.Star)},
                    new ColumnDefinition{Width = new GridLength(0.004,GridUnitType.Star)},
                },
                RowDefinitions =
                {
                    new RowDefinition{Height = new GridLength(0.208, GridUnitType.Star)},
                    new RowDefinition{Height = new GridLength(0.266, GridUnitType.Star)},
                    new RowDefinition{Height = new GridLength(0.021, GridUnitType.Star)},
                    new RowDefinition{Height = new GridLength(0.320, GridUnitType.Star)},
                    new RowDefinition{Height = new GridLength(0.185, GridUnitType.Star)},
                }
            };
            // Places the whole operations grid in the 0.887-weight column of the outer grid. Zero
            // is also the attached property's default.
            Grid.SetColumn(gridOperacoes, 0);

            #region GridCentral
            // The map is the first child added, and Grid draws later children over earlier ones,
            // so every indicator and the bottom bar added afterwards appear on top of it.
            ShapeFromResourceUI mapa = new ShapeFromResourceUI
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ShowVehiclex = true,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };
            // Spanning all five rows and five columns makes the map fill the entire operations
            // area, underneath the slots used by the other children.
            Grid.SetRow(mapa, 0);
            Grid.SetRowSpan(mapa, 5);
            Grid.SetColumn(mapa, 0);
            Grid.SetColumnSpan(mapa, 5);
            // Vehicle movement is switched on with a fixed value, not a binding, so no view model
            // change can turn it off.
            mapa.SetValue(ShapeFromResourceUI.MoveVehicleProperty, true);
            // With Source set to the page, each path is walked from the page's ModeloApresentacao
            // property. These bindings feed the map its perspective, GPS position, heading, shape,
            // view mode and zoom.
            mapa.SetBinding(ShapeFromResourceUI.PerspectiveProperty, new Binding { Source = this, Path = "ModeloApresentacao.GuiderPerspectiva" });
            mapa.SetBinding(ShapeFromResourceUI.PositionProperty, new Binding { Source = this, Path = "ModeloApresentacao.ControladorDePlantioViewModel.PosicaoGPS" });
            mapa.SetBinding(ShapeFromResourceUI.RotationProperty, new Binding { Source = this, Path = "ModeloApresentacao.ControladorDePlantioViewModel.PosicaoGPSHeading" });
            // The path indexes element 0 of MapasPlanejamentoTrabalho, so the map shape only
            // resolves once that collection exists and has at least one element.
            mapa.SetBinding(ShapeFromResourceUI.ShapeProperty, new Binding { Source = this, Path = "ModeloApresentacao.SessaoUsuario.PlanejamentoTrabalho.MapasPlanejamentoTrabalho[0].Mapa" });
            mapa.SetBinding(ShapeFromResourceUI.ViewModeProperty, new Binding { Source = this, Path = "ModeloApresentacao.GuideModoNavegacao" });
            mapa.SetBinding(ShapeFromResourceUI.ZoomProperty, new Binding { Source = this, Path = "ModeloApresentacao.GuideZoom" });
            gridOperacoes.Children.Add(mapa);
            #endregion

            #region Indicadores
            // The marker indicator takes row 1, column 1 of the operations grid, the left side
            // slot above the map.
            IndicadorMarcadorDePlantio indicadorMarcadorDePlantio = new IndicadorMarcadorDePlantio
            {
                BackgroundColor = Color.White,
            };
            Grid.SetRow(indicadorMarcadorDePlantio, 1);
            Grid.SetColumn(indicadorMarcadorDePlantio, 1);
            // DoseReal and QuantidadeDePosicoesPorAlqueire are set to literal values, so they stay
            // constant while the other two properties follow the view model.
            indicadorMarcadorDePlantio.SetValue(IndicadorMarcadorDePlantio.DoseRealProperty, 2f);
            // Binds the theoretical value to the spacing of the cloned marker and the marked count
            // to the controller's running total.
            indicadorMarcadorDePlantio.SetBinding(IndicadorMarcadorDePlantio.DoseTeoricaProperty, new Binding { Source = this, Path = "ModeloApresentacao.ControladorDePlantioViewModel.MarcadorDeCovasClone.DistanciaEntreCovasEmMetros" });
            indicadorMarcadorDePlantio.SetBinding(IndicadorMarcadorDePlantio.QuantidadeDePosicoesMarcadasProperty, new Binding { Source = this, Path = "ModeloApresentacao.ControladorDePlantioViewModel.QuantidadeDeCovasMarcadas" });
            indicadorMarcadorDePlantio.SetValue(IndicadorMarcadorDePlantio.QuantidadeDePosicoesPorAlqueireProperty, 682f);
            gridOperacoes.Children.Add(indicadorMarcadorDePlantio);

            // Three equal rows of 0.309 separated by 0.036 gaps (total 0.999) stack the indicators
            // in rows 0, 2 and 4 with even spacing.
            Grid gridIndicadores = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition{Height = new GridLength(0.309,GridUnitType.Star)},
                    new RowDefinition{Height = new GridLength(0.036,GridUnitType.Star)},
                    new RowDefinition{Height = new GridLength(0.309,GridUnitType.Star)},
                    new RowDefinition{Height = new GridLength(0.036,GridUnitType.Star)},
                    new RowDefinition{Height = new GridLength(0.309,GridUnitType.Star)},
                },
            };
            // Spanning rows 1 and 2 of the operations grid (weights 0.266 + 0.021) in the right
            // side column 3 makes the stack mirror the marker indicator on the left.
            Grid.SetRow(gridIndicadores, 1);
            Grid.SetRowSpan(gridIndicadores, 2);
            Grid.SetColumn(gridIndicadores, 3);

            // Speed is the only indicator in the stack bound to the view model, and its red
            // background sets it apart from the white ones below.
            IndicadorDeOperacao indicadorVelocidade = new IndicadorDeOperacao
            {
                BackgroundColor = Color.Red,
            };
            Grid.SetRow(indicadorVelocidade, 0);
            indicadorVelocidade.SetValue(IndicadorDeOperacao.TipoIndicadorProperty, EnumTipoIndicador.velocidade);
            indicadorVelocidade.SetBinding(IndicadorDeOperacao.ValorProperty, new Binding { Source = this, Path = "ModeloApresentacao.ControladorDePlantioViewModel.Velocidade" });
            gridIndicadores.Children.Add(indicadorVelocidade);

            // Distance gets a literal value and no binding, so it shows 32.73 regardless of the
            // view model.
            IndicadorDeOperacao indicadorDistancia = new IndicadorDeOperacao
            {
                BackgroundColor = Color.White,
            };
            Grid.SetRow(indicadorDistancia, 2);
            indicadorDistancia.SetValue(IndicadorDeOperacao.TipoIndicadorProperty, EnumTipoIndicador.Distancia);
            indicadorDistancia.SetValue(IndicadorDeOperacao.ValorProperty, 32.73f);
            gridIndicadores.Children.Add(indicadorDistancia);

            // Rate likewise shows the literal 2.58 with no binding.
            IndicadorDeOperacao indicadorTaxa = new IndicadorDeOperacao
            {
                BackgroundColor = Color.White,
            };
            Grid.SetRow(indicadorTaxa, 4);
            indicadorTaxa.SetValue(IndicadorDeOperacao.TipoIndicadorProperty, EnumTipoIndicador.taxa);
            indicadorTaxa.SetValue(IndicadorDeOperacao.ValorProperty, 2.58f);
            gridIndicadores.Children.Add(indicadorTaxa);

            gridOperacoes.Children.Add(gridIndicadores);
            #endregion

            #region GridBarraInferior
            // Seventeen columns alternate 0.019 gaps with 0.109 button slots at odd indices 1 to
            // 15, giving eight slots with total weight 9×0.019 + 8×0.109 = 1.043. The three rows
            // centre the buttons vertically in row 1.
            Grid gridBarraInferior = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition{Width = new GridLength(0.019,GridUnitType.Star)},
                    new ColumnDefinition{Width = new GridLength(0.109,GridUnitType.Star)},
                    new ColumnDefinition{Width = new GridLength(0.019,GridUnitType.Star)},
                    new ColumnDefinition{Width = new GridLength(0.109,GridUnitType.Star)},
                    new ColumnDefinition{Width = new GridLength(0.019,GridUnitType.Star)},
                    new ColumnDefinition{Width = new GridLength(0.109,GridUnitType.Star)},
                    new ColumnDefinition{Width = new GridLength(0.019,GridUnitType.Star)},
                    new ColumnDefinition{Width = new GridLength(0.109,GridUnitType.Star)},
                    new ColumnDefinition{Width = new GridLength(0.019,GridUnitType.Star)},
                    new ColumnDefinition{Width = new GridLength(0.109,GridUnitType.Star)},
                    new ColumnDefinition{Width = new GridLength(0.019,GridUnitType.Star)},
                    new ColumnDefinition{Width = new GridLength(0.109,GridUnitType.Star)},
                    new ColumnDefinition{Width = new GridLength(0.019,GridUnitType.Star)},
                    new ColumnDefinition{Width = new GridLength(0.109,GridUnitType.Star)},
                    new ColumnDefinition{Width = new GridLength(0.019,GridUnitType.Star)},
                    new ColumnDefinition{Width = new GridLength(0.109,GridUnitType.Star)},
                    new ColumnDefinition{Width = new GridLength(0.019,GridUnitType.Star)},
                },
                RowDefinitions =
                {
                    new RowDefinition{Height = new GridLength(0.113,GridUnitType.Star)},
                    new RowDefinition{Height = new GridLength(0.775,GridUnitType.Star)},
                    new RowDefinition{Height = new GridLength(0.113,GridUnitType.Star)},
                },
                Background = new SolidColorBrush(Color.Silver),
            };
            // Row 4 spanning all five columns stretches the silver bar across the bottom, drawn
            // over the lower part of the map.
            Grid.SetRow(gridBarraInferior, 4);
            Grid.SetColumn(gridBarraInferior, 0);
            Grid.SetColumnSpan(gridBarraInferior, 5);

            // Zoom-in sits in slot column 5, zoom-out in column 7 and centring in column 11. The
            // other slots stay empty.
            BotaoComImagem botaoZoomMais = new BotaoComImagem();
            Grid.SetRow(botaoZoomMais, 1);
            Grid.SetColumn(botaoZoomMais, 5);
            // Both zoom buttons bind the same IGuideZoom command and differ only in the parameter
            // passed with it.
            botaoZoomMais.SetBinding(BotaoComImagem.ComandoProperty, new Binding { Source = this, Path = "ModeloApresentacao.IGuideZoom" });
            botaoZoomMais.SetValue(BotaoComImagem.ImagemProperty, "Georeferencing.Imagens.zoom_mais.png");
            // The parameter is a string, "5" here and "-5" on the zoom-out button, so the command
            // receives text rather than a number.
            botaoZoomMais.SetValue(BotaoComImagem.ParamentroComandoProperty, "5");
            botaoZoomMais.SetValue(BotaoComImagem.TextoProperty, ListaTextos.RootNavegacaoZoomMais);
            botaoZoomMais.SetValue(BotaoComImagem.TipoBotaoProperty, EnumBotaoComImagem.Grow);
            gridBarraInferior.Children.Add(botaoZoomMais);

            BotaoComImagem botaoZoomMenos = new BotaoComImagem();
            Grid.SetRow(botaoZoomMenos, 1);
            Grid.SetColumn(botaoZoomMenos, 7);
            botaoZoomMenos.SetBinding(BotaoComImagem.ComandoProperty, new Binding { Source = this, Path = "ModeloApresentacao.IGuideZoom" });
            botaoZoomMenos.SetValue(BotaoComImagem.ImagemProperty, "Georeferencing.Imagens.zoom_menos.png");
            botaoZoomMenos.SetValue(BotaoComImagem.ParamentroComandoProperty, "-5");
            botaoZoomMenos.SetValue(BotaoComImagem.TextoProperty, ListaTextos.RootNavegacaoZoomMenos);
            botaoZoomMenos.SetValue(BotaoComImagem.TipoBotaoProperty, EnumBotaoComImagem.Grow);
            gridBarraInferior.Children.Add(botaoZoomMenos);

            BotaoComImagem botaoCentralizar = new BotaoComImagem();
            Grid.SetRow(botaoCentralizar, 1);
            Grid.SetColumn(botaoCentralizar, 11);
            // The centring button binds IGuideModoNavegacao and sets no command parameter.
            botaoCentralizar.SetBinding(BotaoComImagem.ComandoProperty, new Binding { Source = this, Path = "ModeloApresentacao.IGuideModoNavegacao" });
            botaoCentralizar.SetValue(BotaoComImagem.ImagemProperty, "Georeferencing.Imagens.icone_centralizar.png");
            botaoCentralizar.SetValue(BotaoComImagem.TextoProperty, ListaTextos.RootNavegacaoTravar);
            botaoCentralizar.SetValue(BotaoComImagem.TipoBotaoProperty, EnumBotaoComImagem.Grow);
            gridBarraInferior.Children.Add(botaoCentralizar);

            gridOperacoes.Children.Add(gridBarraInferior);
            #endregion

            gridCentral.Children.Add(gridOperacoes);

            #region GridBarraDireita
            // The StyleClass lets a stylesheet style this bar by the class name
            // "GridBarraDireita". Thirteen rows put six 0.143 slots at odd rows 1 to 11 between
            // small gaps. The narrow outer columns (0.077) pad the 0.846 centre column that holds
            // every button.
            Grid gridBarraDireita = new Grid
            {
                StyleClass = new List<string> { "GridBarraDireita" },
                ColumnDefinitions =
                {
                    new ColumnDefinition{Width = new GridLength(0.077,GridUnitType.Star)},
                    new ColumnDefinition{Width = new GridLength(0.846,GridUnitType.Star)},
                    new ColumnDefinition{Width = new GridLength(0.077,GridUnitType.Star)},
                },
                RowDefinitions =
                {
                    new RowDefinition{Height = new GridLength(0.020, GridUnitType.Star)},
                    new RowDefinition{Height = new GridLength(0.143, GridUnitType.Star)},
                    new RowDefinition{Height = new GridLength(0.021, GridUnitType.Star)},
                    new RowDefinition{Height = new GridLength(0.143, GridUnitType.Star)},
                    new RowDefinition{Height = new GridLength(0.021, GridUnitType.Star)},
                    new RowDefinition{Height = new GridLength(0.143, GridUnitType.Star)},
                    new RowDefinition{Height = new GridLength(0.021, GridUnitType.Star)},
                    new RowDefinition{Height = new GridLength(0.143, GridUnitType.Star)},
                    new RowDefinition{Height = new GridLength(0.021, GridUnitType.Star)},
                    new RowDefinition{Height = new GridLength(0.143, GridUnitType.Star)},
                    new RowDefinition{Height = new GridLength(0.021, GridUnitType.Star)},
                    new RowDefinition{Height = new GridLength(0.143, GridUnitType.Star)},
                    new RowDefinition{Height = new GridLength(0.018, GridUnitType.Star)},
                }
            };
            Grid.SetColumn(gridBarraDireita, 1);

            // The guide-mode and limits buttons set only image and text. They occupy rows 1 and 3
            // of the bar.
            BotaoComImagem botaoModoGuia = new BotaoComImagem();
            Grid.SetRow(botaoModoGuia, 1);
            Grid.SetColumn(botaoModoGuia, 1);
            botaoModoGuia.SetValue(BotaoComImagem.ImagemProperty, "Georeferencing.Imagens.icone_guia.png");
            botaoModoGuia.SetValue(BotaoComImagem.TextoProperty, ListaTextos.RootNavegacaoModoGuia);
            gridBarraDireita.Children.Add(botaoModoGuia);

            BotaoComImagem botaoLimites = new BotaoComImagem();
            Grid.SetRow(botaoLimites, 3);
            Grid.SetColumn(botaoLimites, 1);
            botaoLimites.SetValue(BotaoComImagem.ImagemProperty, "Georeferencing.Imagens.icone_limites.png");
            botaoLimites.SetValue(BotaoComImagem.TextoProperty, ListaTextos.RootNavegacaoLimites);
            gridBarraDireita.Children.Add(botaoLimites);

            // The indexer on Application.Current.Resources throws if no "Vermelho" entry exists,
            // and the cast throws if that entry is not a Color, so the resource must be defined
            // before this method runs.
            BotaoComImagem botaoMapa = new BotaoComImagem
            {
                CorNormal = (Color)Application.Current.Resources["Vermelho"],
            };
            Grid.SetRow(botaoMapa, 5);
            Grid.SetColumn(botaoMapa, 1);
            // White text is set for contrast with the red normal colour. The caption is a fixed
            // RootNavegacaoDesligado text with no binding.
            botaoMapa.SetValue(BotaoComImagem.CorTextoProperty, Color.White);
            botaoMapa.SetValue(BotaoComImagem.ImagemProperty, "Georeferencing.Imagens.icone_mapa_verde.png");
            botaoMapa.SetValue(BotaoComImagem.TextoProperty, ListaTextos.RootNavegacaoDesligado);
            gridBarraDireita.Children.Add(botaoMapa);

            // The pilot button sits in row 9, leaving row 7 of the bar empty between it and the
            // map button.
            BotaoComImagem botaoPiloto = new BotaoComImagem
            {
                CorNormal = (Color)Application.Current.Resources["Vermelho"],
            };
            Grid.SetRow(botaoPiloto, 9);
            Grid.SetColumn(botaoPiloto, 1);
            botaoPiloto.SetValue(BotaoComImagem.CorTextoProperty, Color.White);
            botaoPiloto.SetValue(BotaoComImagem.ImagemProperty, "Georeferencing.Imagens.icone_piloto.png");
            botaoPiloto.SetValue(BotaoComImagem.TextoProperty, ListaTextos.RootNavegacaoDesligado);
            gridBarraDireita.Children.Add(botaoPiloto);

            // The power button sits in the last slot row, 11.
            BotaoPower botaoPower = new BotaoPower();
            Grid.SetRow(botaoPower, 11);
            Grid.SetColumn(botaoPower, 1);
            // The command starts or stops the planting controller, and the Ligado binding reflects
            // EstaFuncionando, so the button's on state follows the controller rather than the
            // last tap.
            botaoPower.SetBinding(BotaoPower.ComandoProperty, new Binding { Source = this, Path = "ModeloApresentacao.ControladorDePlantioViewModel.IniciarPararControladorDePlantio" });
            botaoPower.SetBinding(BotaoPower.LigadoProperty, new Binding { Source = this, Path = "ModeloApresentacao.ControladorDePlantioViewModel.EstaFuncionando" });
            gridBarraDireita.Children.Add(botaoPower);
            #endregion

            // The bar is added after the operations grid, and its column 1 placement was set when
            // it was built.
            gridCentral.Children.Add(gridBarraDireita);

            // The caller receives only the outer grid. Every child control is reachable solely
            // through it, since none is stored in a field.
            return gridCentral;
        }
    }
}
