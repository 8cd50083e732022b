using Xamarin.Forms;

namespace Georeferencing.View.PopUp
{
    /// <summary>Posiciona o conteúdo de um popup ao lado do elemento que o abriu; sem elemento, o popup fica centralizado.</summary>
    public static class PosicionamentoPopUp
    {
        public static void Posicionar(PopUpPosicionavel popUp, VisualElement elementoReferencia)
        {
            if (elementoReferencia == null || popUp.Content == null)
                return;

            double esquerda = elementoReferencia.Width, topo = 0;
            for (var elemento = elementoReferencia; elemento != null; elemento = elemento.Parent as VisualElement)
            {
                esquerda += elemento.X;
                topo += elemento.Y;
            }
            popUp.Content.Layout(new Rectangle(esquerda, topo, popUp.Width - esquerda, popUp.Height - topo));
        }
    }
}
