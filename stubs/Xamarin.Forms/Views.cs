// Stand-in for Xamarin.Forms 5: the layouts and views the project uses. Nothing is drawn; a minimal
// layout pass gives elements bounds (star rows and columns of a Grid split its size).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Xamarin.Forms
{
    public abstract class Layout : View
    {
        public static readonly BindableProperty PaddingProperty = BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(Layout));
        public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }
    }

    public class ElementCollection<T> : Collection<T> where T : Element
    {
        private readonly Element owner;

        public ElementCollection(Element owner) => this.owner = owner;

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            owner.Adopt(item);
        }
    }

    [ContentProperty(nameof(Children))]
    public abstract class Layout<T> : Layout where T : View
    {
        protected Layout() => Children = new ElementCollection<T>(this);

        public IList<T> Children { get; protected set; }

        internal override IReadOnlyList<Element> LogicalChildrenInternal => Children.Cast<Element>().ToList();
    }

    public class StackLayout : Layout<View> { }

    public class FlexLayout : Layout<View> { }

    public class ColumnDefinition
    {
        public GridLength Width { get; set; } = GridLength.Star;
    }

    public class RowDefinition
    {
        public GridLength Height { get; set; } = GridLength.Star;
    }

    public class ColumnDefinitionCollection : List<ColumnDefinition>
    {
        public ColumnDefinitionCollection() { }
        public ColumnDefinitionCollection(IEnumerable<ColumnDefinition> definitions) : base(definitions) { }
    }

    public class RowDefinitionCollection : List<RowDefinition>
    {
        public RowDefinitionCollection() { }
        public RowDefinitionCollection(IEnumerable<RowDefinition> definitions) : base(definitions) { }
    }

    public class Grid : Layout<View>
    {
        public static readonly BindableProperty RowProperty = BindableProperty.CreateAttached("Row", typeof(int), typeof(Grid));
        public static readonly BindableProperty ColumnProperty = BindableProperty.CreateAttached("Column", typeof(int), typeof(Grid));
        public static readonly BindableProperty RowSpanProperty = BindableProperty.CreateAttached("RowSpan", typeof(int), typeof(Grid), 1);
        public static readonly BindableProperty ColumnSpanProperty = BindableProperty.CreateAttached("ColumnSpan", typeof(int), typeof(Grid), 1);
        public static readonly BindableProperty RowSpacingProperty = BindableProperty.Create(nameof(RowSpacing), typeof(double), typeof(Grid));
        public static readonly BindableProperty ColumnSpacingProperty = BindableProperty.Create(nameof(ColumnSpacing), typeof(double), typeof(Grid));
        public static readonly BindableProperty RowDefinitionsProperty = BindableProperty.Create(nameof(RowDefinitions), typeof(RowDefinitionCollection), typeof(Grid));
        public static readonly BindableProperty ColumnDefinitionsProperty = BindableProperty.Create(nameof(ColumnDefinitions), typeof(ColumnDefinitionCollection), typeof(Grid));

        public Grid()
        {
            Children = new GridChildren(this);
            RowDefinitions = new RowDefinitionCollection();
            ColumnDefinitions = new ColumnDefinitionCollection();
        }

        public new GridChildren Children { get => (GridChildren)base.Children; private set => base.Children = value; }
        public double RowSpacing { get => (double)GetValue(RowSpacingProperty); set => SetValue(RowSpacingProperty, value); }
        public double ColumnSpacing { get => (double)GetValue(ColumnSpacingProperty); set => SetValue(ColumnSpacingProperty, value); }
        public RowDefinitionCollection RowDefinitions { get => (RowDefinitionCollection)GetValue(RowDefinitionsProperty); set => SetValue(RowDefinitionsProperty, value); }
        public ColumnDefinitionCollection ColumnDefinitions { get => (ColumnDefinitionCollection)GetValue(ColumnDefinitionsProperty); set => SetValue(ColumnDefinitionsProperty, value); }

        public static void SetRow(BindableObject bindable, int value) => bindable.SetValue(RowProperty, value);
        public static void SetColumn(BindableObject bindable, int value) => bindable.SetValue(ColumnProperty, value);
        public static void SetRowSpan(BindableObject bindable, int value) => bindable.SetValue(RowSpanProperty, value);
        public static void SetColumnSpan(BindableObject bindable, int value) => bindable.SetValue(ColumnSpanProperty, value);

        /// <summary>
        /// RowSpacing and ColumnSpacing play no part in this layout here, so cells touch;
        /// Xamarin.Forms leaves those gaps between rows and columns.
        /// </summary>
        internal override void LayoutChildren(double width, double height)
        {
            var columns = Split(width, ColumnDefinitions.Select(c => c.Width).ToList());
            var rows = Split(height, RowDefinitions.Select(r => r.Height).ToList());
            foreach (var child in Children)
            {
                int column = Math.Min((int)child.GetValue(ColumnProperty), columns.Length - 2);
                int row = Math.Min((int)child.GetValue(RowProperty), rows.Length - 2);
                int lastColumn = Math.Min(column + (int)child.GetValue(ColumnSpanProperty), columns.Length - 1);
                int lastRow = Math.Min(row + (int)child.GetValue(RowSpanProperty), rows.Length - 1);
                child.Layout(new Rectangle(columns[column], rows[row], columns[lastColumn] - columns[column], rows[lastRow] - rows[row]));
            }
        }

        // Offsets of the cell edges: absolute lengths keep their size, star and auto lengths share the rest by weight.
        private static double[] Split(double size, List<GridLength> lengths)
        {
            if (lengths.Count == 0)
                lengths.Add(GridLength.Star);
            double fixedSize = lengths.Where(l => l.GridUnitType == GridUnitType.Absolute).Sum(l => l.Value);
            double weights = lengths.Where(l => l.GridUnitType != GridUnitType.Absolute).Sum(l => l.Value);
            var offsets = new double[lengths.Count + 1];
            for (int i = 0; i < lengths.Count; i++)
                offsets[i + 1] = offsets[i] + (lengths[i].GridUnitType == GridUnitType.Absolute
                    ? lengths[i].Value
                    : Math.Max(0, size - fixedSize) * lengths[i].Value / weights);
            return offsets;
        }

        public class GridChildren : ElementCollection<View>
        {
            public GridChildren(Grid owner) : base(owner) { }

            public void Add(View view, int left, int top) => Add(view, left, left + 1, top, top + 1);

            public void Add(View view, int left, int right, int top, int bottom)
            {
                SetColumn(view, left);
                SetRow(view, top);
                SetColumnSpan(view, right - left);
                SetRowSpan(view, bottom - top);
                Add(view);
            }
        }
    }

    [ContentProperty(nameof(Content))]
    public class ContentView : Layout
    {
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(ContentView),
            propertyChanged: (b, o, n) => ((ContentView)b).Adopt((View)n));

        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }

        internal override IReadOnlyList<Element> LogicalChildrenInternal => Content == null ? Array.Empty<Element>() : new Element[] { Content };

        /// <summary>
        /// The content fills the whole area here and Padding is ignored; Xamarin.Forms lays content
        /// out inside the padding.
        /// </summary>
        internal override void LayoutChildren(double width, double height) => Content?.Layout(new Rectangle(0, 0, width, height));
    }

    /// <summary>
    /// Frame starts with no padding here; Xamarin.Forms gives Frame a default padding of 20 on
    /// every side.
    /// </summary>
    public class Frame : ContentView { }

    public class Label : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(Label));
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
    }

    public class Entry : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(Entry), defaultBindingMode: BindingMode.TwoWay);
        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(Entry));

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public string Placeholder { get => (string)GetValue(PlaceholderProperty); set => SetValue(PlaceholderProperty, value); }
    }

    public class Picker : View
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IList), typeof(Picker));
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(Picker), -1, BindingMode.TwoWay);
        public static readonly BindableProperty FontAttributesProperty = BindableProperty.Create(nameof(FontAttributes), typeof(FontAttributes), typeof(Picker));
        public static readonly BindableProperty HorizontalTextAlignmentProperty = BindableProperty.Create(nameof(HorizontalTextAlignment), typeof(TextAlignment), typeof(Picker));

        public IList ItemsSource { get => (IList)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }
        public FontAttributes FontAttributes { get => (FontAttributes)GetValue(FontAttributesProperty); set => SetValue(FontAttributesProperty, value); }
        public TextAlignment HorizontalTextAlignment { get => (TextAlignment)GetValue(HorizontalTextAlignmentProperty); set => SetValue(HorizontalTextAlignmentProperty, value); }
    }

    public class ImageSource
    {
        private ImageSource(string name, Func<Stream> open)
        {
            Name = name;
            Open = open;
        }

        /// <summary>The file or embedded-resource name the image comes from.</summary>
        public string Name { get; }

        /// <summary>Opens the image's bytes; null for a file image.</summary>
        public Func<Stream> Open { get; }

        public static ImageSource FromFile(string file) => new ImageSource(file, null);

        public static ImageSource FromResource(string resource, Assembly sourceAssembly = null)
        {
            // With no assembly given, this searches every loaded assembly for one holding the
            // resource and returns null if none does; Xamarin.Forms uses the calling assembly and
            // still returns a source.
            sourceAssembly ??= AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => !a.IsDynamic && a.GetManifestResourceNames().Contains(resource));
            return sourceAssembly == null ? null : new ImageSource(resource, () => sourceAssembly.GetManifestResourceStream(resource));
        }

        /// <summary>
        /// Every string becomes a file image here; Xamarin.Forms turns an absolute non-file URI
        /// string into a URI image source.
        /// </summary>
        public static implicit operator ImageSource(string source) => FromFile(source);
    }

    public class Image : View
    {
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(Image));
        public ImageSource Source { get => (ImageSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }
    }

    public class ActivityIndicator : View
    {
        public static readonly BindableProperty IsRunningProperty = BindableProperty.Create(nameof(IsRunning), typeof(bool), typeof(ActivityIndicator));
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(ActivityIndicator));

        public bool IsRunning { get => (bool)GetValue(IsRunningProperty); set => SetValue(IsRunningProperty, value); }
        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }
    }

    public class BoxView : View { }

    /// <summary>
    /// Button has no text, command or Clicked event here, unlike the Xamarin.Forms class.
    /// </summary>
    public class Button : View { }
}
