/*
 * Turns the Entry fields on a page into launchers for a popup editor instead of editing text in
 * place. Each time the page appears, it walks the logical tree under its first child, collects the
 * Entry leaves and subscribes to their Focused event. When the page disappears, it unsubscribes
 * and empties the list. When a collected Entry gains focus, its placeholder and current text go to
 * an editing use case run through the navigation controller, and the returned value is written
 * back into that Entry.
 */
using System.Collections.Generic;
using Solribex;
using Solribex.Presentation.View;
using Solribex.Presentation.View.UseCase;
using Solribex.Presentation.View.Layout.XamarinForms.Controls;
using Solribex.Validation;
using Xamarin.Forms;
using NavegacaoEntry = Georeferencing.View.EditarDado;

namespace Georeferencing.View
{
    public class ContentPageComEntryEdit : ContentPage
    {
        private readonly NavigationController navigationController;

        public ContentPageComEntryEdit(NavigationController navigationController)
        {
            Requires.NotNull(navigationController, nameof(navigationController));
            this.navigationController = navigationController;

            ListaDeEntrys = new List<Entry>();
        }

        private List<Entry> ListaDeEntrys { get; }

        /// <summary>
        /// Acts only on entries already collected, so on appearing the scan must run before
        /// subscribing.
        /// </summary>
        public void AdicionarERemoverEventoDoEntry(bool adicionarEvento)
        {
            foreach (Entry entry in ListaDeEntrys)
            {
                if (adicionarEvento)
                    entry.Focused += Entry_Focused;
                else
                    entry.Focused -= Entry_Focused;
            }
        }

        protected override void OnAppearing()
        {
            PercorrerTodosOsElementosEAdicionarNaLista(InternalChildren[0]);
            AdicionarERemoverEventoDoEntry(true);
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            // Unsubscribing before clearing matters: otherwise the next appearance would subscribe
            // the same entries a second time and open the editor twice per focus.
            AdicionarERemoverEventoDoEntry(false);
            ListaDeEntrys.Clear();
            base.OnDisappearing();
        }

        private void PercorrerTodosOsElementosEAdicionarNaLista(Element elemento)
        {
            foreach (Element element in elemento.LogicalChildren)
            {
                // Any element with logical children is recursed into rather than tested, so an
                // Entry is collected only as a leaf.
                if (element.LogicalChildren.Count > 0)
                {
                    PercorrerTodosOsElementosEAdicionarNaLista(element);
                }
                else if (element is Entry entry)
                {
                    ListaDeEntrys.Add(entry);
                    entry.Unfocus();
                }
            }
        }

        private async void Entry_Focused(object sender, FocusEventArgs e)
        {
            Entry entry = (Entry)sender;

            // The placeholder is required because it is passed to the factory.
            Requires.NotNullOrEmpty(entry.Placeholder, nameof(entry.Placeholder));
            Requires.NotNull(navigationController, nameof(navigationController));

            NavegacaoEntry.EntryEditarDados entryEditarDados = NavegacaoEntry.EntryEditarDados.Factory(navigationController, entry.Placeholder);

            object valorRetorno = await navigationController.RunAsync<object, object>(entryEditarDados, entry.Text, NavigationAction.Popup).WithSync();

            // A numeric entry gets the returned object through Number; any other Entry gets its
            // string form.
            if (entry is ProportionalNumericEntry proportionalNumeric)
                proportionalNumeric.Number = valorRetorno;
            else
                entry.Text = valorRetorno.ToString();

            entryEditarDados.Dispose();
            // Dropping focus lets the next tap raise Focused again.
            entry.Unfocus();
        }
    }
}
