/*
 * Overrides the page lifecycle and back-button callbacks to run the presenter logic and record how
 * long each took through Cronometro, under a per-event name in ListaDeTempoPorTela.
 */
using Xamarin.Forms;

using Georeferencing.Core.ViewModel;

namespace Georeferencing.View
{
    public partial class Root
    {
        #region Overriders
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The start time is read after base.OnAppearing, so only the presenter work is timed
            // here.
            double tempoInicial = Georeferencing.Core.Cronometro.AcharTempoAtualSistemaEmSegundos();
            OnAppearingPresenter();
            (new Georeferencing.Core.Cronometro(ListaDeTempoPorTela, "RootAppering")).CalculaTempoDeExecucao(tempoInicial);
        }
        protected override bool OnBackButtonPressed()
        {
            double tempoInicial = Georeferencing.Core.Cronometro.AcharTempoAtualSistemaEmSegundos();
            bool retorno = OnBackButtonPressedPresenter();
            (new Georeferencing.Core.Cronometro(ListaDeTempoPorTela, "RootBackButtonBressed")).CalculaTempoDeExecucao(tempoInicial);

            return retorno;
        }
        protected override void OnDisappearing()
        {
            double tempoInicial = Georeferencing.Core.Cronometro.AcharTempoAtualSistemaEmSegundos();
            // Presenter teardown runs before base.OnDisappearing, and both fall inside the timed
            // interval.
            OnDisappearingPresenter();
            base.OnDisappearing();
            (new Georeferencing.Core.Cronometro(ListaDeTempoPorTela, "RootBackDisappeaering")).CalculaTempoDeExecucao(tempoInicial);
        }
        #endregion
    }
}
