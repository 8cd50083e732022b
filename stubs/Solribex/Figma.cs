// Stand-in for the Solribex "Figma" controls (node, image and power buttons, floating indicators) and
// the map component. Nothing is drawn: each shows its state as the text of one label, and a button's
// tap runs Comando with ParamentroComando and raises Tapped.
using System;
using System.Globalization;
using System.Windows.Input;
using Xamarin.Forms;

namespace Solribex.Presentation.View.Layout.XamarinForms.Controls.Figma
{
    public abstract class ControleFigma : ContentView
    {
        private readonly Label rotulo = new Label();

        protected ControleFigma() => Content = rotulo;

        protected abstract string Descrever();

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (rotulo != null && propertyName != nameof(Content))
                rotulo.Text = Descrever();
        }

        protected static BindableProperty Propriedade<TControle>(string nome, Type tipo, object padrao = null) =>
            BindableProperty.Create(nome, tipo, typeof(TControle), padrao);

        protected static string Numero(object valor) => string.Format(CultureInfo.CurrentCulture, "{0:N2}", valor);
    }

    public abstract class BotaoFigma : ControleFigma
    {
        public static readonly BindableProperty ComandoProperty = Propriedade<BotaoFigma>(nameof(Comando), typeof(ICommand));
        public static readonly BindableProperty ParamentroComandoProperty = Propriedade<BotaoFigma>(nameof(ParamentroComando), typeof(object));
        public static readonly BindableProperty TextoProperty = Propriedade<BotaoFigma>(nameof(Texto), typeof(string));
        public static readonly BindableProperty ImagemProperty = Propriedade<BotaoFigma>(nameof(Imagem), typeof(string));
        public static readonly BindableProperty CorTextoProperty = Propriedade<BotaoFigma>(nameof(CorTexto), typeof(Color));

        protected BotaoFigma()
        {
            var toque = new TapGestureRecognizer();
            toque.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(Comando), source: this));
            toque.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(nameof(ParamentroComando), source: this));
            toque.Tapped += (s, e) => Tapped?.Invoke(this, e);
            GestureRecognizers.Add(toque);
        }

        public event EventHandler Tapped;

        public ICommand Comando { get => (ICommand)GetValue(ComandoProperty); set => SetValue(ComandoProperty, value); }
        public object ParamentroComando { get => GetValue(ParamentroComandoProperty); set => SetValue(ParamentroComandoProperty, value); }
        public string Texto { get => (string)GetValue(TextoProperty); set => SetValue(TextoProperty, value); }
        public string Imagem { get => (string)GetValue(ImagemProperty); set => SetValue(ImagemProperty, value); }
        public Color CorTexto { get => (Color)GetValue(CorTextoProperty); set => SetValue(CorTextoProperty, value); }
        public Color CorNormal { get; set; }
    }
}

namespace Solribex.Presentation.View.Layout.XamarinForms.Controls.Figma.BotoesNodo
{
    public enum EnumTipoBotaoNodo { Sistema, Gps, Rover, Rtk }

    public class BotaoNodo : BotaoFigma
    {
        public static readonly BindableProperty TipoBotaoProperty = Propriedade<BotaoNodo>(nameof(TipoBotao), typeof(EnumTipoBotaoNodo));
        public static readonly BindableProperty TamanhoTextoProperty = Propriedade<BotaoNodo>(nameof(TamanhoTexto), typeof(float));

        public EnumTipoBotaoNodo TipoBotao { get => (EnumTipoBotaoNodo)GetValue(TipoBotaoProperty); set => SetValue(TipoBotaoProperty, value); }
        public float TamanhoTexto { get => (float)GetValue(TamanhoTextoProperty); set => SetValue(TamanhoTextoProperty, value); }
        public Color CorPressionado { get; set; }

        protected override string Descrever() => Texto ?? TipoBotao.ToString();
    }
}

namespace Solribex.Presentation.View.Layout.XamarinForms.Controls.Figma.BotoesComImagem
{
    public enum EnumBotaoComImagem { DoseTeorica, Configuracao, Grow }

    public class BotaoComImagem : BotaoFigma
    {
        public static readonly BindableProperty TipoBotaoProperty = Propriedade<BotaoComImagem>(nameof(TipoBotao), typeof(EnumBotaoComImagem));

        public EnumBotaoComImagem TipoBotao { get => (EnumBotaoComImagem)GetValue(TipoBotaoProperty); set => SetValue(TipoBotaoProperty, value); }

        protected override string Descrever() => Texto ?? TipoBotao.ToString();
    }
}

namespace Solribex.Presentation.View.Layout.XamarinForms.Controls.Figma.BotoesPower
{
    public class BotaoPower : BotaoFigma
    {
        public static readonly BindableProperty LigadoProperty = Propriedade<BotaoPower>(nameof(Ligado), typeof(bool));

        public bool Ligado { get => (bool)GetValue(LigadoProperty); set => SetValue(LigadoProperty, value); }

        protected override string Descrever() => Ligado ? "Power: ligado" : "Power: desligado";
    }
}

namespace Solribex.Presentation.View.Layout.XamarinForms.Controls.Figma.IndicadoresFlutuantes
{
    public enum EnumTipoIndicador { velocidade, Distancia, taxa }

    public class IndicadorDeOperacao : ControleFigma
    {
        public static readonly BindableProperty TipoIndicadorProperty = Propriedade<IndicadorDeOperacao>(nameof(TipoIndicador), typeof(EnumTipoIndicador));
        public static readonly BindableProperty ValorProperty = Propriedade<IndicadorDeOperacao>(nameof(Valor), typeof(float));

        public EnumTipoIndicador TipoIndicador { get => (EnumTipoIndicador)GetValue(TipoIndicadorProperty); set => SetValue(TipoIndicadorProperty, value); }
        public float Valor { get => (float)GetValue(ValorProperty); set => SetValue(ValorProperty, value); }

        protected override string Descrever() => $"{TipoIndicador}: {Numero(Valor)}";
    }

    public class IndicadorMarcadorDePlantio : ControleFigma
    {
        public static readonly BindableProperty DoseRealProperty = Propriedade<IndicadorMarcadorDePlantio>(nameof(DoseReal), typeof(float));
        public static readonly BindableProperty DoseTeoricaProperty = Propriedade<IndicadorMarcadorDePlantio>(nameof(DoseTeorica), typeof(float));
        public static readonly BindableProperty QuantidadeDePosicoesMarcadasProperty = Propriedade<IndicadorMarcadorDePlantio>(nameof(QuantidadeDePosicoesMarcadas), typeof(int));
        public static readonly BindableProperty QuantidadeDePosicoesPorAlqueireProperty = Propriedade<IndicadorMarcadorDePlantio>(nameof(QuantidadeDePosicoesPorAlqueire), typeof(float));

        public float DoseReal { get => (float)GetValue(DoseRealProperty); set => SetValue(DoseRealProperty, value); }
        public float DoseTeorica { get => (float)GetValue(DoseTeoricaProperty); set => SetValue(DoseTeoricaProperty, value); }
        public int QuantidadeDePosicoesMarcadas { get => (int)GetValue(QuantidadeDePosicoesMarcadasProperty); set => SetValue(QuantidadeDePosicoesMarcadasProperty, value); }
        public float QuantidadeDePosicoesPorAlqueire { get => (float)GetValue(QuantidadeDePosicoesPorAlqueireProperty); set => SetValue(QuantidadeDePosicoesPorAlqueireProperty, value); }

        protected override string Descrever() =>
            $"Dose teórica {Numero(DoseTeorica)} m, dose real {Numero(DoseReal)} m, {QuantidadeDePosicoesMarcadas} posições, {Numero(QuantidadeDePosicoesPorAlqueire)} por alqueire";
    }
}

namespace Solribex.Presentation.View.Components.XamarinForms
{
    public enum ViewMode { Free, Lock }

    /// <summary>The map: a plain stand-in (nothing is drawn) that holds and shows what it is bound to.</summary>
    public class ShapeFromResourceUI : Layout.XamarinForms.Controls.Figma.ControleFigma
    {
        public static readonly BindableProperty MoveVehicleProperty = Propriedade<ShapeFromResourceUI>(nameof(MoveVehicle), typeof(bool));
        public static readonly BindableProperty PerspectiveProperty = Propriedade<ShapeFromResourceUI>(nameof(Perspective), typeof(object));
        public static readonly BindableProperty PositionProperty = Propriedade<ShapeFromResourceUI>(nameof(Position), typeof(object));
        public static readonly BindableProperty RotationProperty = Propriedade<ShapeFromResourceUI>(nameof(Rotation), typeof(double));
        public static readonly BindableProperty ShapeProperty = Propriedade<ShapeFromResourceUI>(nameof(Shape), typeof(object));
        public static readonly BindableProperty ViewModeProperty = Propriedade<ShapeFromResourceUI>(nameof(ViewMode), typeof(ViewMode));
        public static readonly BindableProperty ZoomProperty = Propriedade<ShapeFromResourceUI>(nameof(Zoom), typeof(double));

        public bool ShowVehiclex { get; set; }
        public bool MoveVehicle { get => (bool)GetValue(MoveVehicleProperty); set => SetValue(MoveVehicleProperty, value); }
        public object Perspective { get => GetValue(PerspectiveProperty); set => SetValue(PerspectiveProperty, value); }
        public object Position { get => GetValue(PositionProperty); set => SetValue(PositionProperty, value); }
        public double Rotation { get => (double)GetValue(RotationProperty); set => SetValue(RotationProperty, value); }
        public object Shape { get => GetValue(ShapeProperty); set => SetValue(ShapeProperty, value); }
        public ViewMode ViewMode { get => (ViewMode)GetValue(ViewModeProperty); set => SetValue(ViewModeProperty, value); }
        public double Zoom { get => (double)GetValue(ZoomProperty); set => SetValue(ZoomProperty, value); }

        protected override string Descrever() =>
            $"Mapa {Shape ?? "-"}: posição {Position ?? "-"}, rumo {Numero(Rotation)}, zoom {Zoom}, modo {ViewMode}, perspectiva {Perspective}";
    }
}
