// Stand-in for Xamarin.Forms 5: the value types, enums and type converters the project uses, and the
// string-to-value conversion that XAML attributes and bindings share.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Xamarin.Forms
{
    public enum FontAttributes { None, Bold }
    public enum TextAlignment { Start }
    public enum GridUnitType { Absolute, Star, Auto }
    public enum LayoutAlignment { Start, Center, Fill }

    public struct Color
    {
        public Color(double r, double g, double b, double a = 1)
        {
            R = r; G = g; B = b; A = a;
        }

        public double R { get; }
        public double G { get; }
        public double B { get; }
        public double A { get; }

        public static readonly Color Black = new Color(0, 0, 0);
        public static readonly Color White = new Color(1, 1, 1);
        public static readonly Color Red = new Color(1, 0, 0);
        public static readonly Color Silver = FromHex("#C0C0C0");
        public static readonly Color Transparent = new Color(1, 1, 1, 0);

        public static Color FromHex(string hex)
        {
            // Only eight digits, or six digits given full alpha, are read here; Xamarin.Forms also
            // accepts three- and four-digit shorthand such as "#F00".
            hex = hex.TrimStart('#');
            if (hex.Length == 6)
                hex = "FF" + hex;
            uint argb = uint.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return new Color((argb >> 16 & 0xFF) / 255.0, (argb >> 8 & 0xFF) / 255.0, (argb & 0xFF) / 255.0, (argb >> 24) / 255.0);
        }

        /// <summary>
        /// Gives the colour as "#AARRGGBB" here, while Xamarin.Forms gives a bracketed "[Color:
        /// A=…, R=…]" text and keeps the hex form for ToHex.
        /// </summary>
        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "#{0:X2}{1:X2}{2:X2}{3:X2}", (int)(A * 255), (int)(R * 255), (int)(G * 255), (int)(B * 255));
    }

    public struct Thickness
    {
        public Thickness(double left, double top, double right, double bottom)
        {
            Left = left; Top = top; Right = right; Bottom = bottom;
        }

        public double Left { get; }
        public double Top { get; }
        public double Right { get; }
        public double Bottom { get; }
    }

    public struct Rectangle
    {
        public Rectangle(double x, double y, double width, double height)
        {
            X = x; Y = y; Width = width; Height = height;
        }

        public double X { get; }
        public double Y { get; }
        public double Width { get; }
        public double Height { get; }
    }

    public struct GridLength
    {
        public GridLength(double value, GridUnitType type = GridUnitType.Absolute)
        {
            Value = value; GridUnitType = type;
        }

        public double Value { get; }
        public GridUnitType GridUnitType { get; }
        public static GridLength Auto => new GridLength(1, GridUnitType.Auto);
        public static GridLength Star => new GridLength(1, GridUnitType.Star);
    }

    public struct LayoutOptions
    {
        public LayoutOptions(LayoutAlignment alignment, bool expands)
        {
            Alignment = alignment; Expands = expands;
        }

        public LayoutAlignment Alignment { get; }
        public bool Expands { get; }

        public static readonly LayoutOptions Center = new LayoutOptions(LayoutAlignment.Center, false);
        public static readonly LayoutOptions Fill = new LayoutOptions(LayoutAlignment.Fill, false);
        public static readonly LayoutOptions StartAndExpand = new LayoutOptions(LayoutAlignment.Start, true);
        public static readonly LayoutOptions CenterAndExpand = new LayoutOptions(LayoutAlignment.Center, true);
        public static readonly LayoutOptions FillAndExpand = new LayoutOptions(LayoutAlignment.Fill, true);
    }

    public abstract class Brush { }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color) => Color = color;
        public Color Color { get; }
    }

    public sealed class Easing
    {
        /// <summary>
        /// These carry no easing function here; Xamarin.Forms wraps a curve that maps animation
        /// progress from 0 to 1.
        /// </summary>
        public static readonly Easing SinIn = new Easing();
        public static readonly Easing SinOut = new Easing();
    }

    public class ColumnDefinitionCollectionTypeConverter
    {
        public object ConvertFromInvariantString(string value) =>
            new ColumnDefinitionCollection(ValueConversion.Lengths(value).Select(l => new ColumnDefinition { Width = l }));
    }

    public class RowDefinitionCollectionTypeConverter
    {
        public object ConvertFromInvariantString(string value) =>
            new RowDefinitionCollection(ValueConversion.Lengths(value).Select(l => new RowDefinition { Height = l }));
    }

    internal static class ValueConversion
    {
        public static object ConvertTo(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
                return value;
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (value is string text)
                return FromString(text, target, null);
            if (target == typeof(string))
                return Convert.ToString(value, CultureInfo.CurrentCulture);
            if (target.IsEnum)
                return Enum.ToObject(target, value);
            return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }

        public static object FromString(string text, Type type, Func<string, Type> resolveType)
        {
            if (type == typeof(string) || type == typeof(object))
                return text;
            string value = text.Trim();
            if (type.IsEnum)
                return Enum.Parse(type, value, true);
            if (type == typeof(Type))
                return resolveType(value);
            if (type == typeof(IList<string>))
                return value.Split(',').Select(s => s.Trim()).ToList();
            var named = type.GetField(value, BindingFlags.Public | BindingFlags.Static);
            if (named != null && named.FieldType == type)
                return named.GetValue(null);
            if (type == typeof(Color))
                return Color.FromHex(value);
            if (type == typeof(Thickness))
            {
                var n = value.Split(',').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                return n.Length == 1 ? new Thickness(n[0], n[0], n[0], n[0])
                    : n.Length == 2 ? new Thickness(n[0], n[1], n[0], n[1])
                    : new Thickness(n[0], n[1], n[2], n[3]);
            }
            if (type == typeof(GridLength))
                return Length(value);
            if (type == typeof(ColumnDefinitionCollection))
                return new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString(value);
            if (type == typeof(RowDefinitionCollection))
                return new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString(value);
            var implicitFromString = type.GetMethods(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(m => m.Name == "op_Implicit" && m.ReturnType == type && m.GetParameters()[0].ParameterType == typeof(string));
            if (implicitFromString != null)
                return implicitFromString.Invoke(null, new object[] { value });
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        public static IEnumerable<GridLength> Lengths(string value) => value.Split(',').Select(s => Length(s.Trim()));

        private static GridLength Length(string value)
        {
            if (value.Equals("auto", StringComparison.OrdinalIgnoreCase))
                return GridLength.Auto;
            if (value.EndsWith("*"))
                return new GridLength(value.Length == 1 ? 1 : double.Parse(value.TrimEnd('*'), CultureInfo.InvariantCulture), GridUnitType.Star);
            return new GridLength(double.Parse(value, CultureInfo.InvariantCulture));
        }

        public static PropertyInfo FindProperty(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var property = t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null)
                    return property;
            }
            return null;
        }
    }
}
