// Stand-in for Xamarin.Forms 5: the element tree (parents, logical children, names, binding-context
// inheritance), visual elements with their bounds, gestures and commands.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public ContentPropertyAttribute(string name) => Name = name;
        public string Name { get; }
    }

    public class Element : BindableObject
    {
        private Element parent;

        public Element Parent
        {
            get => parent;
            // This stub calls no OnParentSet hook and raises no change notification for Parent.
            // Xamarin.Forms does both when the parent is set.
            set
            {
                parent = value;
                if (value != null)
                    SetInheritedBindingContext(this, value.BindingContext);
            }
        }

        public string StyleId { get; set; }

        public IList<string> StyleClass { get; set; }

        internal INameScope NameScope { get; set; }

        public IReadOnlyList<Element> LogicalChildren => LogicalChildrenInternal;

        internal virtual IReadOnlyList<Element> LogicalChildrenInternal => Array.Empty<Element>();

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            foreach (var child in LogicalChildren)
                SetInheritedBindingContext(child, BindingContext);
        }

        internal void Adopt(Element child)
        {
            if (child != null)
                child.Parent = this;
        }
    }

    public class FocusEventArgs : EventArgs
    {
        public FocusEventArgs(VisualElement visualElement, bool isFocused)
        {
            VisualElement = visualElement;
            IsFocused = isFocused;
        }

        public VisualElement VisualElement { get; }
        public bool IsFocused { get; }
    }

    public class VisualElement : Element
    {
        /// <summary>
        /// The default here is Color.Transparent. Xamarin.Forms uses Color.Default.
        /// </summary>
        public static readonly BindableProperty BackgroundColorProperty = BindableProperty.Create(nameof(BackgroundColor), typeof(Color), typeof(VisualElement), Color.Transparent);
        public static readonly BindableProperty BackgroundProperty = BindableProperty.Create(nameof(Background), typeof(Brush), typeof(VisualElement));
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(VisualElement), true);
        public static readonly BindableProperty OpacityProperty = BindableProperty.Create(nameof(Opacity), typeof(double), typeof(VisualElement), 1d);
        public static readonly BindableProperty HeightRequestProperty = BindableProperty.Create(nameof(HeightRequest), typeof(double), typeof(VisualElement), -1d);

        private ResourceDictionary resources;

        public Color BackgroundColor { get => (Color)GetValue(BackgroundColorProperty); set => SetValue(BackgroundColorProperty, value); }
        public Brush Background { get => (Brush)GetValue(BackgroundProperty); set => SetValue(BackgroundProperty, value); }
        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }
        public double Opacity { get => (double)GetValue(OpacityProperty); set => SetValue(OpacityProperty, value); }
        public double HeightRequest { get => (double)GetValue(HeightRequestProperty); set => SetValue(HeightRequestProperty, value); }

        public ResourceDictionary Resources
        {
            get => resources ??= new ResourceDictionary();
            set => resources = value;
        }

        internal bool HasResources => resources != null;

        public Rectangle Bounds { get; private set; }
        public double X => Bounds.X;
        public double Y => Bounds.Y;
        public double Width => Bounds.Width;
        public double Height => Bounds.Height;

        public bool IsFocused { get; private set; }
        public event EventHandler<FocusEventArgs> Focused;

        public bool Focus()
        {
            if (!IsFocused)
            {
                IsFocused = true;
                Focused?.Invoke(this, new FocusEventArgs(this, true));
            }
            return true;
        }

        /// <summary>
        /// This stub raises nothing here. Xamarin.Forms has an Unfocused event, which the stub
        /// lacks.
        /// </summary>
        public void Unfocus()
        {
            IsFocused = false;
        }

        /// <summary>
        /// This stub calls OnSizeAllocated on every call, even when the size is unchanged.
        /// Xamarin.Forms calls it, and raises SizeChanged, only when the width or height changes.
        /// </summary>
        public void Layout(Rectangle bounds)
        {
            Bounds = bounds;
            OnSizeAllocated(bounds.Width, bounds.Height);
        }

        protected virtual void OnSizeAllocated(double width, double height) => LayoutChildren(width, height);

        internal virtual void LayoutChildren(double width, double height) { }
    }

    public class View : VisualElement
    {
        public static readonly BindableProperty MarginProperty = BindableProperty.Create(nameof(Margin), typeof(Thickness), typeof(View));
        public static readonly BindableProperty HorizontalOptionsProperty = BindableProperty.Create(nameof(HorizontalOptions), typeof(LayoutOptions), typeof(View), LayoutOptions.Fill);
        public static readonly BindableProperty VerticalOptionsProperty = BindableProperty.Create(nameof(VerticalOptions), typeof(LayoutOptions), typeof(View), LayoutOptions.Fill);

        public Thickness Margin { get => (Thickness)GetValue(MarginProperty); set => SetValue(MarginProperty, value); }
        public LayoutOptions HorizontalOptions { get => (LayoutOptions)GetValue(HorizontalOptionsProperty); set => SetValue(HorizontalOptionsProperty, value); }
        public LayoutOptions VerticalOptions { get => (LayoutOptions)GetValue(VerticalOptionsProperty); set => SetValue(VerticalOptionsProperty, value); }

        public View()
        {
            var gestureRecognizers = new ObservableCollection<IGestureRecognizer>();
            gestureRecognizers.CollectionChanged += (s, e) =>
            {
                foreach (var recognizer in e.NewItems.OfType<BindableObject>())
                    SetInheritedBindingContext(recognizer, BindingContext);
            };
            GestureRecognizers = gestureRecognizers;
        }

        public IList<IGestureRecognizer> GestureRecognizers { get; }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            foreach (var recognizer in GestureRecognizers.OfType<BindableObject>())
                SetInheritedBindingContext(recognizer, BindingContext);
        }
    }

    public interface IGestureRecognizer { }

    public class TappedEventArgs : EventArgs
    {
        public TappedEventArgs(object parameter) => Parameter = parameter;
        public object Parameter { get; }
    }

    public sealed class TapGestureRecognizer : BindableObject, IGestureRecognizer
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(TapGestureRecognizer));
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(TapGestureRecognizer));

        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }

        public event EventHandler Tapped;

        public void SendTapped(View sender)
        {
            var command = Command;
            if (command != null && command.CanExecute(CommandParameter))
                command.Execute(CommandParameter);
            Tapped?.Invoke(sender, new TappedEventArgs(CommandParameter));
        }
    }

    public class Command : ICommand
    {
        private readonly Action<object> execute;
        private readonly Func<object, bool> canExecute;

        public Command(Action execute, Func<bool> canExecute = null)
            : this(o => execute(), canExecute == null ? null : new Func<object, bool>(o => canExecute())) { }

        /// <summary>
        /// A null execute is accepted here and fails only when Execute runs. Xamarin.Forms throws
        /// ArgumentNullException in the constructor.
        /// </summary>
        public Command(Action<object> execute, Func<object, bool> canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        /// <summary>
        /// This event is never raised here, because the stub has no ChangeCanExecute, the method
        /// through which Xamarin.Forms raises it.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => canExecute?.Invoke(parameter) ?? true;

        public void Execute(object parameter) => execute(parameter);
    }

    public static class NameScopeExtensions
    {
        public static T FindByName<T>(this Element element, string name)
        {
            for (var e = element; e != null; e = e.Parent)
                if (e.NameScope != null)
                    return (T)e.NameScope.FindByName(name);
            // Outside any name scope, this stub returns the default value. Xamarin.Forms throws
            // InvalidOperationException in that case.
            return default;
        }
    }
}

namespace Xamarin.Forms.Internals
{
    public interface INameScope
    {
        object FindByName(string name);
        void RegisterName(string name, object scopedElement);
    }

    public class NameScope : INameScope
    {
        private readonly Dictionary<string, object> names = new Dictionary<string, object>();

        internal NameScope Parent { get; set; }

        object INameScope.FindByName(string name) =>
            names.TryGetValue(name, out var element) ? element : (Parent as INameScope)?.FindByName(name);

        void INameScope.RegisterName(string name, object scopedElement) => names.Add(name, scopedElement);

        public static void SetNameScope(BindableObject bindable, INameScope value)
        {
            if (bindable is Element element)
                element.NameScope = value;
        }
    }
}
