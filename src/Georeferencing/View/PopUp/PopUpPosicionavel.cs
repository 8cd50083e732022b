/*
 * Pop-up base page that keeps a reference element and, after every layout pass, has
 * PosicionamentoPopUp place the pop-up against that element.
 */
using Xamarin.Forms;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace Georeferencing.View.PopUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public class PopUpPosicionavel : PopupPage
    {
        private VisualElement elementoReferencia;

        public void AtualizarPosicao(VisualElement elementoReferencia)
        {
            // Only stores the element; the new position takes effect on the next size allocation.
            this.elementoReferencia = elementoReferencia;
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
                
            PosicionamentoPopUp.Posicionar(this, elementoReferencia);
        }
    }
}
