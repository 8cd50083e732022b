// Stand-in for the Solribex Xamarin.Forms controls. Nothing is drawn: each control is made of plain
// Xamarin.Forms views (labels, entries, frames with taps) so that the host can show and tap it.
using System.Globalization;
using System.Windows.Input;
using Xamarin.Forms;

namespace Solribex.Presentation.View.Layout.XamarinForms.Controls
{
    public class ProportionalLabel : Label { }

    public class ImageSolribex : Image { }

    public class ProportionalNumericEntry : Entry
    {
        public static readonly BindableProperty NumberProperty = BindableProperty.Create(nameof(Number), typeof(object), typeof(ProportionalNumericEntry),
            defaultBindingMode: BindingMode.TwoWay, propertyChanged: (b, o, n) => ((Entry)b).Text = System.Convert.ToString(n, CultureInfo.InvariantCulture));

        public object Number { get => GetValue(NumberProperty); set => SetValue(NumberProperty, value); }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(Text) && double.TryParse(Text, NumberStyles.Float, CultureInfo.InvariantCulture, out double numero))
                Number = numero;
        }
    }

    /// <summary>Shows the content that ItemTemplate (a DataTemplateSelector chooses by Value) builds.</summary>
    public class ContentPresenter : ContentView
    {
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(ContentPresenter),
            propertyChanged: (b, o, n) => ((ContentPresenter)b).Atualizar());
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(object), typeof(ContentPresenter),
            propertyChanged: (b, o, n) => ((ContentPresenter)b).Atualizar());

        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }
        public object Value { get => GetValue(ValueProperty); set => SetValue(ValueProperty, value); }

        private void Atualizar()
        {
            var modelo = ItemTemplate is DataTemplateSelector seletor ? seletor.SelectTemplate(Value, this) : ItemTemplate;
            Content = (Xamarin.Forms.View)modelo?.CreateContent();
        }
    }
}

namespace Solribex.Presentation.View.Layout.XamarinForms.Controls.Figma.Cabecalhos
{
    public enum EnumTipoCabecalho { Primaria, Secundaria }

    /// <summary>Page header: Cancelar / Confirmar (or Voltar, for a secondary header) around the title.</summary>
    public class Cabecalho : ContentView
    {
        public static readonly BindableProperty ComandoCancelarProperty = BindableProperty.Create(nameof(ComandoCancelar), typeof(ICommand), typeof(Cabecalho));
        public static readonly BindableProperty ComandoConfirmarProperty = BindableProperty.Create(nameof(ComandoConfirmar), typeof(ICommand), typeof(Cabecalho));
        public static readonly BindableProperty ComandoVoltarProperty = BindableProperty.Create(nameof(ComandoVoltar), typeof(ICommand), typeof(Cabecalho));
        public static readonly BindableProperty TextoCentralProperty = BindableProperty.Create(nameof(TextoCentral), typeof(string), typeof(Cabecalho));
        public static readonly BindableProperty TamanhoTextoProperty = BindableProperty.Create(nameof(TamanhoTexto), typeof(double), typeof(Cabecalho));
        public static readonly BindableProperty TipoCabecalhoProperty = BindableProperty.Create(nameof(TipoCabecalho), typeof(EnumTipoCabecalho), typeof(Cabecalho));

        private readonly Label rotuloEsquerdo = new Label();
        private readonly Label rotuloCentral = new Label();
        private readonly TapGestureRecognizer toqueEsquerdo = new TapGestureRecognizer();
        private readonly Frame botaoDireito = new Frame { Content = new Label { Text = "Confirmar" } };

        public Cabecalho()
        {
            var botaoEsquerdo = new Frame { Content = rotuloEsquerdo };
            botaoEsquerdo.GestureRecognizers.Add(toqueEsquerdo);
            var toqueDireito = new TapGestureRecognizer();
            toqueDireito.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(ComandoConfirmar), source: this));
            botaoDireito.GestureRecognizers.Add(toqueDireito);
            var grade = new Grid();
            grade.Children.Add(botaoEsquerdo, 0, 0);
            grade.Children.Add(rotuloCentral, 1, 0);
            grade.Children.Add(botaoDireito, 2, 0);
            Content = grade;
        }

        public ICommand ComandoCancelar { get => (ICommand)GetValue(ComandoCancelarProperty); set => SetValue(ComandoCancelarProperty, value); }
        public ICommand ComandoConfirmar { get => (ICommand)GetValue(ComandoConfirmarProperty); set => SetValue(ComandoConfirmarProperty, value); }
        public ICommand ComandoVoltar { get => (ICommand)GetValue(ComandoVoltarProperty); set => SetValue(ComandoVoltarProperty, value); }
        public string TextoCentral { get => (string)GetValue(TextoCentralProperty); set => SetValue(TextoCentralProperty, value); }
        public double TamanhoTexto { get => (double)GetValue(TamanhoTextoProperty); set => SetValue(TamanhoTextoProperty, value); }
        public EnumTipoCabecalho TipoCabecalho { get => (EnumTipoCabecalho)GetValue(TipoCabecalhoProperty); set => SetValue(TipoCabecalhoProperty, value); }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (toqueEsquerdo == null)
                return;
            bool secundaria = TipoCabecalho == EnumTipoCabecalho.Secundaria;
            rotuloEsquerdo.Text = secundaria ? "Voltar" : "Cancelar";
            toqueEsquerdo.Command = secundaria ? ComandoVoltar : ComandoCancelar;
            rotuloCentral.Text = TextoCentral;
            botaoDireito.IsVisible = !secundaria;
        }
    }
}

namespace Solribex.Presentation.View.Layout.XamarinForms.Pages.CaixaTexto
{
    public enum EnumTipoTeclado { Numerico }

    /// <summary>A bordered text box: an entry whose text is Texto.</summary>
    public class CaixaTextoBorda : ContentView
    {
        public static readonly BindableProperty TextoProperty = BindableProperty.Create(nameof(Texto), typeof(string), typeof(CaixaTextoBorda), defaultBindingMode: BindingMode.TwoWay);
        public static readonly BindableProperty TipoTecladoProperty = BindableProperty.Create(nameof(TipoTeclado), typeof(EnumTipoTeclado), typeof(CaixaTextoBorda));
        public static readonly BindableProperty TamanhoFonteTextoProperty = BindableProperty.Create(nameof(TamanhoFonteTexto), typeof(double), typeof(CaixaTextoBorda));

        public CaixaTextoBorda()
        {
            var entrada = new Entry();
            entrada.SetBinding(Entry.TextProperty, new Binding(nameof(Texto), BindingMode.TwoWay, source: this));
            Content = new Frame { Content = entrada };
        }

        public string Texto { get => (string)GetValue(TextoProperty); set => SetValue(TextoProperty, value); }
        public EnumTipoTeclado TipoTeclado { get => (EnumTipoTeclado)GetValue(TipoTecladoProperty); set => SetValue(TipoTecladoProperty, value); }
        public double TamanhoFonteTexto { get => (double)GetValue(TamanhoFonteTextoProperty); set => SetValue(TamanhoFonteTextoProperty, value); }
    }
}

namespace Solribex.Presentation.View.Layout.XamarinForms.Converters
{
    /// <summary>Image name to the ImageSource of the embedded resource of that name.</summary>
    public class StringToImageSourceConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture) =>
            value is string nome && nome.Length > 0 ? ImageSource.FromResource(nome) : null;

        public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture) =>
            throw new System.NotSupportedException();
    }
}
