using System.Collections.Generic;
using System.Linq;
using Georeferencing.Core.Estados;
using Georeferencing.Core.ViewModel;
using Georeferencing.TemplateSelector;
using Georeferencing.Traducao;
using PropertyChanged;
using Rg.Plugins.Popup.Services;
using Solribex;
using Solribex.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Georeferencing.View
{
	public partial class Root : ContentPage, PresenterBase<RootViewModel, Void, Void>
	{
		#region Propriedades
		/// <summary>Tempos de aparecer, desaparecer e voltar da tela, em segundos.</summary>
		public List<KeyValuePair<string, double>> ListaDeTempoPorTela { get; } = new List<KeyValuePair<string, double>>();

		public Presenter<Void, Void> Presenter { get; private set; }

		/// <summary>Quem deixa a Root quando o botão voltar é confirmado.</summary>
		private RootViewModel HandlerBase => ModeloApresentacao;
		#endregion

		#region Telas
		/// <summary>As telas das abas e as metades dos seletores que o código monta.</summary>
		private void RegistrarTemplates()
		{
			((ControladorDePlantioTemplateSelector)Resources["SelectorOperacaoDistanciaEntreCovas"]).MarcadorDeCovas = new DataTemplate(LoadResumoCovasTemplate);
			((ControladorDePlantioTemplateSelector)Resources["SelectorOperacaoMarcacao"]).SensorDeMudas = LoadMarcacaoDeMudasTemplate();
			((ControladorDePlantioTemplateSelector)Resources["SelectorConfiguracao"]).MarcadorDeCovas = new DataTemplate(new TemplateConfiguracaoMarcador(this).LoadDataTemplate);
			// The screen is chosen from TelaAtual when each item is built, not from the item
			// itself.
			prpTela.ItemTemplate = new DataTemplate(CriarTela);
		}

		private object CriarTela()
		{
			// Any value other than CONFIGURACAO or NAVEGACAO gets the operation screen.
			switch (ModeloApresentacao.TelaAtual)
			{
				case EnumTelaRoot.CONFIGURACAO:
					return CriarConteudoConfiguracao();
				case EnumTelaRoot.NAVEGACAO:
					return LoadNavegacaoTemplate();
				default:
					return LoadOperacaoTemplate();
			}
		}
		#endregion

		#region Main
		private void OnAppearingMain() => ForceLayout();

		/// <summary>Os popups são da Root: quando ela desaparece, eles se fecham.</summary>
		private void OnDisappearingMain() => ClearPopups();

		/// <summary>Fecha todos os popups abertos, cada um pelo seu próprio voltar.</summary>
		private void ClearPopups()
		{
			// The stack is copied top-first into a list before looping. A popup closed by its own
			// back press leaves the stack, and changing a collection while it is being enumerated
			// throws.
			foreach (var popUp in PopupNavigation.Instance.PopupStack.Reverse().ToList())
				popUp.SendBackButtonPressed();
		}

		/// <summary>
		/// async void: exceptions here cannot reach the caller, and the back handler has already
		/// returned.
		/// </summary>
		private async void OnAskChangingFarm(object sender, System.EventArgs e)
		{
			bool resposta = await DisplayAlert(ListaTextos.LabelMensagem0006, ListaTextos.MensagemAvisoOperacaoEmAndamento, ListaTextos.BotaoSim, ListaTextos.BotaoNao);
			CallbackPergunta(sender, resposta);
		}
		#endregion
	}
}
