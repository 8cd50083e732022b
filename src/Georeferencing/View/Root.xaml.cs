/*
 * Builds the operation screen's layout in code and returns it as a single Grid.
 * LoadOperacaoTemplate nests grids sized by star proportions through DefinirColunas and
 * DefinirLinhas. It then places three value indicators, two operation panels and a right-hand
 * button bar into those grids. Every binding uses the object named RootPage as its explicit
 * source, with paths under ModeloApresentacao.
 */
using Georeferencing.Core.Estados;
using Georeferencing.Core.ViewModel;
using PropertyChanged;
using System;
using System.Collections.Generic;
using Solribex.Presentation.View.Layout.XamarinForms.Controls.Figma.BotoesComImagem;
using Solribex.Presentation.View.Layout.XamarinForms.Controls.Figma.BotoesPower;
using Solribex.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Controles = Solribex.Presentation.View.Layout.XamarinForms.Controls;

namespace Georeferencing.View
{
	[XamlFilePath("View\\Root.xaml")]
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Root : ContentPage, PresenterBase<RootViewModel, Solribex.Void, Solribex.Void>
	{
		private Grid LoadOperacaoTemplate()
		{
			// This object is looked up once and passed as the binding source to every binding
			// below, so the built grid does not rely on an inherited BindingContext.
			object paginaRaiz = this.FindByName<object>("RootPage");

			var grade = new Grid();
			// Star widths are relative: 0.887 and 0.113 give the main area about 88.7% of the
			// width and the button bar 11.3%.
			DefinirColunas(grade, 0.887, 0.113);

			var areaPrincipal = new Grid();
			Grid.SetColumn(areaPrincipal, 0);
			// Columns 1 and 3 hold the two operation panels, and column 2 (0.152) is the gap
			// between them; the 0.061 outer columns and 0.128 outer rows act as margins.
			DefinirColunas(areaPrincipal, 0.061, 0.353, 0.152, 0.373, 0.061);
			DefinirLinhas(areaPrincipal, 0.128, 0.161, 0.063, 0.521, 0.128);

			var indicadores = new Grid();
			// The three 0.269 columns at indices 1, 3 and 5 hold the indicators, and the narrow
			// columns between them are spacing, which is why the coluna arguments below are odd.
			DefinirColunas(indicadores, 0.051, 0.269, 0.045, 0.269, 0.045, 0.269, 0.051);
			DefinirLinhas(indicadores, 0.323, 0.355, 0.323);
			indicadores.Children.Add(CriarIndicador(1, "Georeferencing.Imagens.icone_velocidade_verde.png",
				"ModeloApresentacao.ControladorDePlantioViewModel.StatusSensorPosicao.Velocidade", "km/h", paginaRaiz,
				0.187, 0.001, 0.441, 0.001, 0.369));
			indicadores.Children.Add(CriarIndicador(3, "Georeferencing.Imagens.icone_area.png",
				"ModeloApresentacao.AreaAtual", "ha", paginaRaiz,
				0.187, 0.164, 0.311, 0.164, 0.174));
			indicadores.Children.Add(CriarIndicador(5, "Georeferencing.Imagens.icone_produtividade.png",
				"ModeloApresentacao.ProdutividadeAtual", "ha/h", paginaRaiz,
				0.187, 0.089, 0.311, 0.089, 0.324));

			var moldura = new Frame
			{
				StyleClass = new List<string> { "FrameCorPadrao" },
				Content = indicadores
			};
			Grid.SetRow(moldura, 1);
			Grid.SetColumn(moldura, 1);
			// Spanning columns 1 to 3 places the indicator frame above both operation panels,
			// which sit in row 3.
			Grid.SetColumnSpan(moldura, 3);
			areaPrincipal.Children.Add(moldura);

			areaPrincipal.Children.Add(CriarPainelOperacao(1, "SelectorOperacaoDistanciaEntreCovas", paginaRaiz));
			areaPrincipal.Children.Add(CriarPainelOperacao(3, "SelectorOperacaoMarcacao", paginaRaiz));
			grade.Children.Add(areaPrincipal);

			var barraDireita = new Grid { StyleClass = new List<string> { "GridBarraDireita" } };
			Grid.SetColumn(barraDireita, 1);
			DefinirColunas(barraDireita, 0.067, 0.846, 0.087);
			// Thirteen rows alternate a 0.020 spacer with a 0.143 slot, giving six button slots at
			// odd rows 1 to 11; only rows 9 and 11 are filled below.
			DefinirLinhas(barraDireita, 0.020, 0.143, 0.020, 0.143, 0.020, 0.143, 0.020, 0.143, 0.020, 0.143, 0.020, 0.143, 0.020);

			var botaoDose = new BotaoComImagem();
			Grid.SetRow(botaoDose, 9);
			Grid.SetColumn(botaoDose, 1);
			botaoDose.SetBinding(BotaoComImagem.ComandoProperty, new Binding("ModeloApresentacao.BtnDoseTeorica", source: paginaRaiz));
			// default(EnumBotaoComImagem) is the enum's zero value.
			botaoDose.SetValue(BotaoComImagem.TipoBotaoProperty, default(EnumBotaoComImagem));
			barraDireita.Children.Add(botaoDose);

			var botaoPower = new BotaoPower();
			Grid.SetRow(botaoPower, 11);
			Grid.SetColumn(botaoPower, 1);
			botaoPower.SetBinding(BotaoPower.ComandoProperty, new Binding("ModeloApresentacao.ControladorDePlantioViewModel.IniciarPararControladorDePlantio", source: paginaRaiz));
			botaoPower.SetBinding(BotaoPower.LigadoProperty, new Binding("ModeloApresentacao.ControladorDePlantioViewModel.EstaFuncionando", source: paginaRaiz));
			barraDireita.Children.Add(botaoPower);

			grade.Children.Add(barraDireita);
			return grade;
		}

		/// <summary>
		/// Builds one indicator cell in row 1 of the indicator grid; colunas must give five star
		/// widths, with the icon in column 0, the value in column 2 and the unit in column 4, and
		/// columns 1 and 3 as gaps.
		/// </summary>
		private static Grid CriarIndicador(int coluna, string imagem, string caminhoValor, string unidade, object origem, params double[] colunas)
		{
			var indicador = new Grid();
			Grid.SetRow(indicador, 1);
			Grid.SetColumn(indicador, coluna);
			DefinirColunas(indicador, colunas);

			var icone = new Controles.ImageSolribex { Source = ImageSource.FromResource(imagem) };
			Grid.SetColumn(icone, 0);
			indicador.Children.Add(icone);

			var valor = new Controles.ProportionalLabel { StyleClass = new List<string> { "FonteFrameSuperiorCentral" } };
			Grid.SetColumn(valor, 2);
			// N2 formats the bound number with two decimals and group separators in the current
			// culture; for example, 1234.5 becomes 1,234.50 under an English culture.
			valor.SetBinding(Label.TextProperty, new Binding(caminhoValor, stringFormat: "{0:N2}", source: origem));
			indicador.Children.Add(valor);

			var rotuloUnidade = new Controles.ProportionalLabel
			{
				StyleClass = new List<string> { "FonteFrameSuperiorCentral" },
				Text = unidade
			};
			Grid.SetColumn(rotuloUnidade, 4);
			indicador.Children.Add(rotuloUnidade);

			return indicador;
		}

		private Controles.ContentPresenter CriarPainelOperacao(int coluna, string chaveTemplate, object origem)
		{
			// The looked-up resource is cast to DataTemplate, so a resource of any other type
			// throws InvalidCastException here.
			var painel = new Controles.ContentPresenter { ItemTemplate = (DataTemplate)BuscarRecurso(chaveTemplate) };
			Grid.SetRow(painel, 3);
			Grid.SetColumn(painel, coluna);
			// Both panels bind the same TipoControlador value and differ only in their template
			// key.
			painel.SetBinding(Controles.ContentPresenter.ValueProperty, new Binding("ModeloApresentacao.ControladorDePlantioViewModel.TipoControlador", source: origem));
			return painel;
		}

		/// <summary>
		/// Adds one star-sized column per proportion, in argument order; with no proportions the
		/// grid is left unchanged.
		/// </summary>
		private static void DefinirColunas(Grid grade, params double[] proporcoes)
		{
			foreach (double proporcao in proporcoes)
				grade.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(proporcao, GridUnitType.Star) });
		}

		private static void DefinirLinhas(Grid grade, params double[] proporcoes)
		{
			foreach (double proporcao in proporcoes)
				grade.RowDefinitions.Add(new RowDefinition { Height = new GridLength(proporcao, GridUnitType.Star) });
		}
	}
}
