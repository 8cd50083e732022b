/*
 * Handles the page's presenter hooks and builds, in code, a framed summary panel whose numeric
 * labels are bound to properties reached through ModeloApresentacao. The back-button hook either
 * closes popups, lets the platform navigate back, or calls OnAskChangingFarm, and CallbackPergunta
 * acts on the reply. The template nests three star-sized grids and fills them through small
 * helpers that create a label, a bound label or an embedded image and place it in a grid cell.
 */
using PropertyChanged;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Georeferencing.Traducao;
using Solribex.Presentation.View.UseCase;
using Solribex.Presentation.View;
using Solribex.Presentation.View.Layout.XamarinForms.Controls;

namespace Georeferencing.View
{
	public partial class Root  : ContentPage, PresenterBase<Georeferencing.Core.ViewModel.RootViewModel, Solribex.Void, Solribex.Void>
    {

        #region Implementation Presenter
        /// <summary>
        /// Called from OnAppearing in the overrides part of this class; it only delegates to
        /// OnAppearingMain.
        /// </summary>
        private void OnAppearingPresenter()
        {
            OnAppearingMain();
        }

        /// <summary>
        /// Counterpart of OnAppearingPresenter, called from OnDisappearing before
        /// base.OnDisappearing runs.
        /// </summary>
        private void OnDisappearingPresenter()
        {
            OnDisappearingMain();
        }

        /// <summary>
        /// Follows Xamarin.Forms back-button semantics: true consumes the press and false lets the
        /// default back navigation happen. The checks run in order, so open popups are closed first
        /// even when back is allowed.
        /// </summary>
        private bool OnBackButtonPressedPresenter()
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                ClearPopups();
                return true;
            }

            // When back is not allowed, the press is consumed and OnAskChangingFarm is invoked
            // with null sender and arguments instead.
            if (ModeloApresentacao.IsBackButtonAllowed)
                return false;
            else
            {
                OnAskChangingFarm(null, null);
                return true;
            }
        }

        /// <summary>
        /// The reply r must be a boxed bool or the cast throws. Only the text before the first '?'
        /// of the warning message is reused, with the '?' put back: for "A? B" the posted text is
        /// "A?".
        /// </summary>
        private void CallbackPergunta(object o, object r)
        {
            var texts = ListaTextos.MensagemAvisoOperacaoEmAndamento.Split('?');

            // A false reply posts the warning and stops; only a true reply reaches
            // HandlerBase.BackButtonPressed, which is skipped when HandlerBase is null.
            if (!(bool)r)
            {
                MessageCenter.Post(new MessageCenterRenderEngine(new List<string>() { ListaTextos.LabelMensagem0006, texts[0] + "?", ListaTextos.BotaoConfirmar }));
                return;
            }

            if (HandlerBase != null)
                HandlerBase.BackButtonPressed();
        }
        #endregion

        #region Templates
        /// <summary>
        /// Star weights are relative, and the outer rows 0.050+0.075+0.035+0.500+0.075+0.215+0.050
        /// sum to 1.0, so each row is its share of the frame height. The title sits in row 1, the
        /// dose grid in row 3 (half the height) and the count grid in row 5, all in the wide middle
        /// column.
        /// </summary>
        private object LoadResumoCovasTemplate()
        {
            var grade = new Grid
            {
                ColumnDefinitions = ColunasProporcionais(0.056, 0.889, 0.056),
                RowDefinitions = LinhasProporcionais(0.050, 0.075, 0.035, 0.500, 0.075, 0.215, 0.050)
            };
            grade.Children.Add(CriarLabel(1, 1, ListaTextos.OperacaoLabelDistanciaEntreCovas, "Fonte28", "CenterLabel"));

            var gradeDoses = new Grid
            {
                ColumnDefinitions = ColunasProporcionais(0.375, 0.057, 0.550),
                RowDefinitions = LinhasProporcionais(0.142, 0.240, 0.235, 0.240, 0.142)
            };
            Posicionar(gradeDoses, 3, 1);

            var imagemPlanta = CriarImagem(0, 0, "Georeferencing.Imagens.img_planta.png");
            // Spanning all five rows keeps the image beside both dose lines, which
            // CriarLinhaDeDose places in column 2 at rows 1 and 3, with the thin column 1 left as
            // a gap.
            Grid.SetRowSpan(imagemPlanta, 5);
            gradeDoses.Children.Add(imagemPlanta);
            gradeDoses.Children.Add(CriarLinhaDeDose(1, "Georeferencing.Imagens.icone_dose_teorica.png", "ModeloApresentacao.ControladorDePlantioViewModel.MarcadorDeCovasClone.DistanciaEntreCovasEmMetros"));
            gradeDoses.Children.Add(CriarLinhaDeDose(3, "Georeferencing.Imagens.icone_dose_real.png", "ModeloApresentacao.DoseReal"));
            grade.Children.Add(gradeDoses);

            var gradeCovas = new Grid
            {
                ColumnDefinitions = ColunasProporcionais(0.575, 0.425),
                RowDefinitions = LinhasProporcionais(0.349, 0.302, 0.349)
            };
            Posicionar(gradeCovas, 5, 1);
            gradeCovas.Children.Add(CriarLabel(0, 0, ListaTextos.OperacaoLabelTotalDeCovas, "Fonte28"));
            // N0 shows the count with no decimals and N2 the per-hectare value with two, using the
            // current culture's separators: under an English culture, 1234.5 becomes 1,235 and
            // 1,234.50.
            gradeCovas.Children.Add(CriarLabelVinculado(0, 1, "ModeloApresentacao.ControladorDePlantioViewModel.QuantidadeDeCovasMarcadas", "{0:N0}"));
            gradeCovas.Children.Add(CriarLabel(2, 0, ListaTextos.OperacaoLabelCovasHectare, "Fonte28"));
            gradeCovas.Children.Add(CriarLabelVinculado(2, 1, "ModeloApresentacao.CovasPorHectare", "{0:N2}"));
            grade.Children.Add(gradeCovas);

            return new Frame
            {
                StyleClass = new List<string> { "FrameBase" },
                Content = grade
            };
        }

        /// <summary>
        /// Builds one dose line as its own one-row grid: an icon, a value bound to caminho with two
        /// decimals, and a fixed "m" unit. It places the whole line at row linha, column 2 of the
        /// caller's grid.
        /// </summary>
        private Grid CriarLinhaDeDose(int linha, string imagem, string caminho)
        {
            var gradeDose = new Grid
            {
                ColumnDefinitions = ColunasProporcionais(0.273, 0.455, 0.273),
                RowDefinitions = LinhasProporcionais(1)
            };
            Posicionar(gradeDose, linha, 2);
            gradeDose.Children.Add(CriarImagem(0, 0, imagem));
            gradeDose.Children.Add(CriarLabelVinculado(0, 1, caminho, "{0:N2}"));
            gradeDose.Children.Add(CriarLabel(0, 2, "m", "Fonte28", "CenterLabel"));
            return gradeDose;
        }

        /// <summary>
        /// Positioning only sets Grid attached properties, so the row and column take effect once
        /// the label is added to a grid's Children.
        /// </summary>
        private static ProportionalLabel CriarLabel(int linha, int coluna, string texto, params string[] classes)
        {
            var label = new ProportionalLabel
            {
                StyleClass = classes.ToList(),
                Text = texto
            };
            Posicionar(label, linha, coluna);
            return label;
        }

        private ProportionalLabel CriarLabelVinculado(int linha, int coluna, string caminho, string formato)
        {
            var label = new ProportionalLabel
            {
                StyleClass = new List<string> { "Fonte28", "CenterLabel" }
            };
            Posicionar(label, linha, coluna);
            // The binding source is this page, not BindingContext, which is why every path passed
            // in starts with ModeloApresentacao.
            label.SetBinding(Label.TextProperty, new Binding(caminho, stringFormat: formato, source: this));
            return label;
        }

        private static ImageSolribex CriarImagem(int linha, int coluna, string arquivo)
        {
            // The argument is an embedded-resource manifest name, not a file path.
            var imagem = new ImageSolribex
            {
                Source = ImageSource.FromResource(arquivo)
            };
            Posicionar(imagem, linha, coluna);
            return imagem;
        }

        private static void Posicionar(BindableObject elemento, int linha, int coluna)
        {
            Grid.SetRow(elemento, linha);
            Grid.SetColumn(elemento, coluna);
        }

        /// <summary>
        /// Each weight becomes a star-sized column, so widths are proportional to the weights:
        /// 0.056, 0.889, 0.056 gives the middle column about 89% of the width.
        /// </summary>
        private static ColumnDefinitionCollection ColunasProporcionais(params double[] pesos)
        {
            var colunas = new ColumnDefinitionCollection();
            foreach (var peso in pesos)
                colunas.Add(new ColumnDefinition { Width = new GridLength(peso, GridUnitType.Star) });
            return colunas;
        }

        private static RowDefinitionCollection LinhasProporcionais(params double[] pesos)
        {
            var linhas = new RowDefinitionCollection();
            foreach (var peso in pesos)
                linhas.Add(new RowDefinition { Height = new GridLength(peso, GridUnitType.Star) });
            return linhas;
        }
        #endregion
    }
}
