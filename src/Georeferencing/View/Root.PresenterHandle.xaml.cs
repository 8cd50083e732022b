using System;
using System.CodeDom.Compiler;
using Georeferencing.Core.ViewModel;
using PropertyChanged;
using Solribex.AplicationServices;
using Solribex.Presentation.View;
using Solribex.Presentation.View.UseCase;
using Void = Solribex.Void;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Georeferencing.View
{
    public partial class Root : ContentPage, PresenterBase<RootViewModel, Void, Void>
    {

        #region Propriedades

        /// <summary>
        /// Explicit implementation, so the presenter title is the page title.
        /// </summary>
        string PresenterHandle.Title => base.Title;

        #endregion

        #region Métodos Públicos
        /// <summary>
        /// Método responsável por entregar a tela de dados para o Xamarim Page
        /// </summary>
        /// <returns>Retorna uma referencia as telas de operação</returns>
        public Page This() => this;

        /// <summary>
        /// Método responsável por Atualizar a Tela
        /// </summary>
        public void Update() => OnPropertyChanged("CamadaAtual");

        #endregion
    }
}
