// Stand-in for Xamarin.Forms 5: bindable objects and properties, and bindings that follow
// INotifyPropertyChanged along their path.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Xamarin.Forms
{
    /// <summary>
    /// This stub has only three modes. Xamarin.Forms also has OneWayToSource and OneTime.
    /// </summary>
    public enum BindingMode { Default, TwoWay, OneWay }

    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public sealed class BindableProperty
    {
        public delegate void BindingPropertyChangedDelegate(BindableObject bindable, object oldValue, object newValue);

        private BindableProperty(string propertyName, Type returnType, Type declaringType, object defaultValue,
            BindingMode defaultBindingMode, BindingPropertyChangedDelegate propertyChanged)
        {
            PropertyName = propertyName;
            ReturnType = returnType;
            DeclaringType = declaringType;
            DefaultValue = defaultValue ?? (returnType.IsValueType ? Activator.CreateInstance(returnType) : null);
            DefaultBindingMode = defaultBindingMode;
            PropertyChanged = propertyChanged;
        }

        public string PropertyName { get; }
        public Type ReturnType { get; }
        public Type DeclaringType { get; }
        public object DefaultValue { get; }
        public BindingMode DefaultBindingMode { get; }
        internal BindingPropertyChangedDelegate PropertyChanged { get; }

        /// <summary>
        /// This stub has no validateValue, propertyChanging, coerceValue or defaultValueCreator
        /// parameters, so values are never validated or coerced. In Xamarin.Forms, validateValue
        /// comes before propertyChanged, so a positional sixth argument means something else there.
        /// </summary>
        public static BindableProperty Create(string propertyName, Type returnType, Type declaringType, object defaultValue = null,
            BindingMode defaultBindingMode = BindingMode.OneWay, BindingPropertyChangedDelegate propertyChanged = null) =>
            new BindableProperty(propertyName, returnType, declaringType, defaultValue, defaultBindingMode, propertyChanged);

        public static BindableProperty CreateAttached(string propertyName, Type returnType, Type declaringType, object defaultValue = null,
            BindingMode defaultBindingMode = BindingMode.OneWay, BindingPropertyChangedDelegate propertyChanged = null) =>
            Create(propertyName, returnType, declaringType, defaultValue, defaultBindingMode, propertyChanged);

        internal static BindableProperty Find(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var field = t.GetField(name + "Property", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);
                if (field != null && field.FieldType == typeof(BindableProperty))
                    return (BindableProperty)field.GetValue(null);
            }
            return null;
        }
    }

    public abstract class BindableObject : INotifyPropertyChanged
    {
        public static readonly BindableProperty BindingContextProperty = BindableProperty.Create(nameof(BindingContext), typeof(object),
            typeof(BindableObject), propertyChanged: (b, o, n) => b.OnBindingContextChanged());

        private readonly Dictionary<BindableProperty, object> values = new Dictionary<BindableProperty, object>();
        private readonly Dictionary<BindableProperty, BindingExpression> bindings = new Dictionary<BindableProperty, BindingExpression>();
        private bool contextSetExplicitly;

        public event PropertyChangedEventHandler PropertyChanged;

        public object BindingContext
        {
            get => GetValue(BindingContextProperty);
            set { contextSetExplicitly = true; SetValue(BindingContextProperty, value); }
        }

        public object GetValue(BindableProperty property) =>
            values.TryGetValue(property, out var value) ? value : property.DefaultValue;

        public void SetValue(BindableProperty property, object value) => SetValueCore(property, value, false);

        public void SetBinding(BindableProperty targetProperty, BindingBase binding)
        {
            bindings.Remove(targetProperty, out var previous);
            previous?.Unsubscribe();
            // Any binding other than Binding, such as a MultiBinding or TemplateBinding, fails
            // this cast in the stub. Xamarin.Forms accepts those kinds too.
            var expression = new BindingExpression(this, targetProperty, (Binding)binding);
            bindings[targetProperty] = expression;
            expression.Apply();
        }

        public static void SetInheritedBindingContext(BindableObject bindable, object value)
        {
            if (!bindable.contextSetExplicitly)
                bindable.SetValue(BindingContextProperty, value);
        }

        internal void SetValueCore(BindableProperty property, object value, bool fromBinding)
        {
            value = ValueConversion.ConvertTo(value, property.ReturnType);
            var old = GetValue(property);
            if (Equals(old, value))
                return;
            values[property] = value;
            // Nothing is raised before the change here. Xamarin.Forms calls the property's
            // propertyChanging callback and raises the object's PropertyChanging event first.
            property.PropertyChanged?.Invoke(this, old, value);
            OnPropertyChanged(property.PropertyName);
            if (!fromBinding && bindings.TryGetValue(property, out var expression))
                expression.UpdateSource(value);
        }

        /// <summary>
        /// The stub only reapplies the bindings. Xamarin.Forms also raises a BindingContextChanged
        /// event, which this stub does not have.
        /// </summary>
        protected virtual void OnBindingContextChanged()
        {
            foreach (var expression in new List<BindingExpression>(bindings.Values))
                expression.Apply();
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public abstract class BindingBase
    {
        public BindingMode Mode { get; set; }
        public string StringFormat { get; set; }
    }

    public sealed class Binding : BindingBase
    {
        public Binding() { }

        public Binding(string path, BindingMode mode = BindingMode.Default, IValueConverter converter = null, object converterParameter = null,
            string stringFormat = null, object source = null)
        {
            Path = path;
            Mode = mode;
            Converter = converter;
            ConverterParameter = converterParameter;
            StringFormat = stringFormat;
            Source = source;
        }

        public string Path { get; set; }
        public object Source { get; set; }
        public IValueConverter Converter { get; set; }
        public object ConverterParameter { get; set; }
    }

    internal sealed class BindingExpression
    {
        private readonly BindableObject target;
        private readonly BindableProperty property;
        private readonly Binding binding;
        private readonly List<(INotifyPropertyChanged, PropertyChangedEventHandler)> subscriptions = new List<(INotifyPropertyChanged, PropertyChangedEventHandler)>();

        public BindingExpression(BindableObject target, BindableProperty property, Binding binding)
        {
            this.target = target;
            this.property = property;
            this.binding = binding;
        }

        private BindingMode Mode => binding.Mode == BindingMode.Default ? property.DefaultBindingMode : binding.Mode;

        private string[] Parts => string.IsNullOrWhiteSpace(binding.Path) || binding.Path.Trim() == "."
            ? new string[0]
            : binding.Path.Replace("[", ".[").Split('.', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);

        public void Apply()
        {
            Unsubscribe();
            var parts = Parts;
            object current = binding.Source ?? target.BindingContext;
            bool resolved = current != null;
            for (int i = 0; i < parts.Length && resolved; i++)
            {
                Subscribe(current, parts[i]);
                resolved = TryGetMember(current, parts[i], out current) && (current != null || i == parts.Length - 1);
            }
            object value = property.DefaultValue;
            if (resolved)
            {
                value = current;
                if (binding.Converter != null)
                    value = binding.Converter.Convert(value, property.ReturnType, binding.ConverterParameter, CultureInfo.CurrentCulture);
                if (binding.StringFormat != null)
                    value = string.Format(binding.StringFormat, value);
            }
            target.SetValueCore(property, value, true);
        }

        public void UpdateSource(object value)
        {
            if (Mode != BindingMode.TwoWay)
                return;
            var parts = Parts;
            object current = binding.Source ?? target.BindingContext;
            for (int i = 0; i < parts.Length - 1 && current != null; i++)
                TryGetMember(current, parts[i], out current);
            var member = current?.GetType().GetProperty(parts[parts.Length - 1]);
            if (member == null)
                return;
            if (binding.Converter != null)
                value = binding.Converter.ConvertBack(value, member.PropertyType, binding.ConverterParameter, CultureInfo.CurrentCulture);
            member.SetValue(current, ValueConversion.ConvertTo(value, member.PropertyType));
        }

        public void Unsubscribe()
        {
            foreach (var (source, handler) in subscriptions)
                source.PropertyChanged -= handler;
            subscriptions.Clear();
        }

        private void Subscribe(object source, string part)
        {
            if (!(source is INotifyPropertyChanged notifier))
                return;
            string name = part.StartsWith("[") ? "Item[]" : part;
            PropertyChangedEventHandler handler = (s, e) =>
            {
                if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == name)
                    Apply();
            };
            // The source holds a strong reference to the handler until Unsubscribe runs.
            // Xamarin.Forms subscribes through a weak proxy, so a source does not keep its target
            // alive.
            notifier.PropertyChanged += handler;
            subscriptions.Add((notifier, handler));
        }

        private static bool TryGetMember(object source, string part, out object value)
        {
            value = null;
            if (part.StartsWith("["))
            {
                string index = part.Trim('[', ']');
                if (source is IList list)
                {
                    int position = int.Parse(index, CultureInfo.InvariantCulture);
                    if (position >= list.Count)
                        return false;
                    value = list[position];
                    return true;
                }
                var indexer = source.GetType().GetProperty("Item");
                if (indexer == null)
                    return false;
                var parameterType = indexer.GetIndexParameters()[0].ParameterType;
                value = indexer.GetValue(source, new[] { ValueConversion.ConvertTo(index, parameterType) });
                return true;
            }
            var member = source.GetType().GetProperty(part, BindingFlags.Public | BindingFlags.Instance);
            if (member == null)
                return false;
            value = member.GetValue(source);
            return true;
        }
    }
}
