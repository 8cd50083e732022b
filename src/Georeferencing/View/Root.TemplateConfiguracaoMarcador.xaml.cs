/*
 * Builds in code the visual tree for the marker configuration row of the Root page: a base frame
 * holding a proportional grid whose middle row carries a node button, a tappable test frame and an
 * arrow image. LoadDataTemplate creates a new tree on each call, and every binding in it uses the
 * owning Root as its source, resolving paths under ModeloApresentacao. Colours and the converter
 * come from Recurso, which checks the page's resources before the application's.
 */
using Georeferencing.Core.ViewModel;
using Georeferencing.Traducao;
using PropertyChanged;
using System;
using System.Collections.Generic;
using Solribex.Presentation.View.Layout.XamarinForms.Controls;
using Solribex.Presentation.View.Layout.XamarinForms.Controls.Figma.BotoesNodo;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Georeferencing.View
{
    public partial class Root : ContentPage, Solribex.Presentation.View.UseCase.PresenterBase<RootViewModel, Solribex.Void, Solribex.Void>
    {
        private sealed partial class TemplateConfiguracaoMarcador
        {
            /// <summary>
            /// The owning page is the source of every binding, the target of the button's Tapped
            /// handler and the first place Recurso looks for resources.
            /// </summary>
            private readonly Root root;

            public TemplateConfiguracaoMarcador(Root root)
            {
                this.root = root;
            }

            internal object LoadDataTemplate()
            {
                var frameBase = new Frame { StyleClass = new List<string> { "FrameBase" } };

                // Each call gets its own name scope attached to the base frame, so building the
                // template several times does not register the same two names twice in one scope.
                var escopo = new NameScope();
                NameScope.SetNameScope(frameBase, escopo);

                var grade = new Grid();
                // The star weights add up to 1.0, so each is the column's share of the width; for
                // example, the button column gets 17.2% and the test column 36.4%. The rows are
                // 11.1%, 77.8% and 11.1%, and all content sits in the middle row.
                grade.SetValue(Grid.ColumnDefinitionsProperty, new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString(".021*, .172*, .125*, .364*, .168*, .086*, .064*"));
                grade.SetValue(Grid.RowDefinitionsProperty, new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString(".111*, .778*, .111*"));

                var botaoMarcador = new BotaoNodo();
                botaoMarcador.SetValue(Grid.RowProperty, 1);
                botaoMarcador.SetValue(Grid.ColumnProperty, 1);
                // The button runs the bound command and also raises Tapped, which is wired to the
                // page's handler below.
                botaoMarcador.SetBinding(BotaoNodo.ComandoProperty, new Binding("ModeloApresentacao.BtnConfiguracaoMarcadorDeCovas", source: root));
                // The cast throws if the resource found is not a Color.
                botaoMarcador.CorNormal = (Color)Recurso("Verde");
                botaoMarcador.CorPressionado = (Color)Recurso("BgNodoPressionado");
                botaoMarcador.SetValue(BotaoNodo.CorTextoProperty, Color.White);
                botaoMarcador.SetValue(BotaoNodo.ImagemProperty, "Georeferencing.Imagens.img_pistao.png");
                botaoMarcador.SetValue(BotaoNodo.TamanhoTextoProperty, 28f);
                botaoMarcador.Tapped += root.TapPosicionarConfiguracaoMarcadorDeCovas;
                botaoMarcador.SetValue(BotaoNodo.TextoProperty, ListaTextos.ConfiguracaoLabelMarcador);
                grade.Children.Add(botaoMarcador);

                var gradeTestar = new Grid();
                gradeTestar.SetValue(Grid.RowProperty, 1);
                gradeTestar.SetValue(Grid.ColumnProperty, 3);
                // Within the test column, the frame in the middle row takes about 45.7% of the
                // height, which leaves roughly equal margins above and below it.
                gradeTestar.SetValue(Grid.RowDefinitionsProperty, new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("0.271*, 0.457*, 0.271*"));

                var frTestarMarcadorDeCovas = new Frame { StyleClass = new List<string> { "FrameBotao" } };
                frTestarMarcadorDeCovas.SetValue(Grid.RowProperty, 1);
                ((INameScope)escopo).RegisterName("frTestarMarcadorDeCovas", frTestarMarcadorDeCovas);
                // The registered name is used as the StyleId only when no StyleId was set before.
                if (frTestarMarcadorDeCovas.StyleId == null)
                    frTestarMarcadorDeCovas.StyleId = "frTestarMarcadorDeCovas";

                var labelTestar = new ProportionalLabel { StyleClass = new List<string> { "CenterLabel", "WhiteLabel28" } };
                labelTestar.SetValue(Label.TextProperty, ListaTextos.ConfiguracaoLabelTestarMarcadorDeCovas);
                frTestarMarcadorDeCovas.SetValue(ContentView.ContentProperty, labelTestar);
                var toqueTestar = new TapGestureRecognizer();
                toqueTestar.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ModeloApresentacao.BtnTestarMarcadorDeCovas", source: root));
                frTestarMarcadorDeCovas.GestureRecognizers.Add(toqueTestar);
                gradeTestar.Children.Add(frTestarMarcadorDeCovas);
                grade.Children.Add(gradeTestar);

                var imgConfiguracaoSetaParaBaixo = new ImageSolribex();
                imgConfiguracaoSetaParaBaixo.SetValue(Grid.RowProperty, 1);
                imgConfiguracaoSetaParaBaixo.SetValue(Grid.ColumnProperty, 5);
                ((INameScope)escopo).RegisterName("ImgConfiguracaoSetaParaBaixo", imgConfiguracaoSetaParaBaixo);
                if (imgConfiguracaoSetaParaBaixo.StyleId == null)
                    imgConfiguracaoSetaParaBaixo.StyleId = "ImgConfiguracaoSetaParaBaixo";
                // The image changes with MarcadorAcionado through the converter taken from
                // resources; the cast fails if that resource is not an IValueConverter.
                imgConfiguracaoSetaParaBaixo.SetBinding(Image.SourceProperty, new Binding(
                    "ModeloApresentacao.ControladorDePlantioViewModel.MarcadorAcionado",
                    converter: (IValueConverter)Recurso("converterImageSetaParaBaixo"),
                    source: root));
                grade.Children.Add(imgConfiguracaoSetaParaBaixo);

                frameBase.SetValue(ContentView.ContentProperty, grade);
                return frameBase;
            }

            /// <summary>
            /// Returns the page's own resource when it has one with this key; otherwise it indexes
            /// the application's resources, which throws when the key is absent there too.
            /// </summary>
            private object Recurso(string chave)
            {
                if (root.Resources != null && root.Resources.TryGetValue(chave, out var valor))
                    return valor;
                return Application.Current.Resources[chave];
            }
        }
    }
}
