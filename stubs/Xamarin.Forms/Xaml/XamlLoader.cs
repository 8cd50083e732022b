// Stand-in for the Xamarin.Forms 5 XAML loader: LoadFromXaml builds the object tree of a class from its
// embedded .xaml (resource name = the file's path in the project), at run time.
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Xaml
{
    public enum XamlCompilationOptions { Skip = 1, Compile = 2 }

    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Module | AttributeTargets.Class, Inherited = false)]
    public sealed class XamlCompilationAttribute : Attribute
    {
        public XamlCompilationAttribute(XamlCompilationOptions xamlCompilationOptions) => XamlCompilationOptions = xamlCompilationOptions;
        public XamlCompilationOptions XamlCompilationOptions { get; }
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class XamlFilePathAttribute : Attribute
    {
        public XamlFilePathAttribute(string filePath) => FilePath = filePath;
        public string FilePath { get; }
    }

    public class XamlParseException : Exception
    {
        public XamlParseException(string message) : base(message) { }
    }

    public static class Extensions
    {
        public static TXaml LoadFromXaml<TXaml>(this TXaml view, Type callingType)
        {
            var assembly = callingType.Assembly;
            // The stub finds the document by matching x:Class across every embedded .xaml
            // resource. Xamarin.Forms instead looks the resource up through its resource-id
            // attributes. When nothing matches, Xamarin.Forms throws a XamlParseException, while
            // First here throws an InvalidOperationException.
            string path = XamlLoader.Documents(assembly).First(d => d.Value.Root.Attribute(XamlLoader.X + "Class")?.Value == callingType.FullName).Key;
            new XamlLoader(assembly, path, view).Load();
            return view;
        }
    }

    internal sealed class XamlLoader
    {
        public static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2009/xaml";
        private const string Forms = "http://xamarin.com/schemas/2014/forms";

        private static readonly ConcurrentDictionary<Assembly, Dictionary<string, XDocument>> documents = new ConcurrentDictionary<Assembly, Dictionary<string, XDocument>>();

        private static readonly ConcurrentDictionary<string, Type> types = new ConcurrentDictionary<string, Type>();

        private readonly Assembly assembly;
        private readonly string path;
        private readonly object root;

        public XamlLoader(Assembly assembly, string path, object root)
        {
            this.assembly = assembly;
            this.path = path;
            this.root = root;
        }

        public static Dictionary<string, XDocument> Documents(Assembly assembly) => documents.GetOrAdd(assembly, a =>
        {
            foreach (var reference in a.GetReferencedAssemblies())
                Assembly.Load(reference);
            return a.GetManifestResourceNames().Where(n => n.EndsWith(".xaml"))
                .ToDictionary(n => n, n => XDocument.Load(a.GetManifestResourceStream(n)));
        });

        public void Load()
        {
            var names = new NameScope();
            if (root is BindableObject bindable)
                NameScope.SetNameScope(bindable, names);
            Fill(root, Documents(assembly)[path].Root, names, new List<object>());
        }

        private object Create(XElement node, NameScope names, List<object> scopes)
        {
            var type = ResolveType(node, node.Name.NamespaceName, node.Name.LocalName);
            if (type == typeof(DataTemplate))
            {
                var captured = scopes.ToList();
                var content = node.Elements().Single();
                return new DataTemplate(() =>
                {
                    var templateNames = new NameScope { Parent = names };
                    var created = Create(content, templateNames, captured.ToList());
                    NameScope.SetNameScope((BindableObject)created, templateNames);
                    return created;
                });
            }
            if (type == typeof(ResourceDictionary) && node.Attribute("Source") != null)
                return LoadDictionary(node.Attribute("Source").Value);
            if (!node.HasElements && !string.IsNullOrWhiteSpace(node.Value) && type.IsValueType)
                return ValueConversion.FromString(node.Value, type, null);
            // Objects are built only through a public parameterless constructor. Xamarin.Forms
            // also accepts x:Arguments and x:FactoryMethod, which this stub does not support.
            var instance = Activator.CreateInstance(type);
            Fill(instance, node, names, scopes);
            return instance;
        }

        private ResourceDictionary LoadDictionary(string source)
        {
            var uri = new Uri(new Uri("xaml:///" + path), source);
            string target = uri.AbsolutePath.TrimStart('/');
            var className = Documents(assembly)[target].Root.Attribute(X + "Class")?.Value;
            if (className != null)
                return (ResourceDictionary)Activator.CreateInstance(assembly.GetType(className, true));
            var dictionary = new ResourceDictionary();
            new XamlLoader(assembly, target, dictionary).Load();
            return dictionary;
        }

        private void Fill(object instance, XElement node, NameScope names, List<object> scopes)
        {
            scopes.Add(instance);
            var name = node.Attribute(X + "Name")?.Value;
            if (name != null)
            {
                ((INameScope)names).RegisterName(name, instance);
                if (instance is Element element && element.StyleId == null)
                    element.StyleId = name;
            }
            foreach (var attribute in node.Attributes().Where(a => !a.IsNamespaceDeclaration && a.Name.Namespace != X))
                SetAttribute(instance, node, attribute.Name.LocalName, attribute.Value, names, scopes);
            foreach (var child in node.Elements())
            {
                if (child.Name.LocalName.Contains('.'))
                    SetPropertyElement(instance, child, names, scopes);
                else
                    AddContent(instance, child.Attribute(X + "Key")?.Value, Create(child, names, scopes));
            }
            scopes.RemoveAt(scopes.Count - 1);
        }

        private void SetAttribute(object target, XElement node, string name, string value, NameScope names, List<object> scopes)
        {
            var targetType = target.GetType();
            if (name.Contains('.'))
            {
                var owner = ResolveType(node, node.GetDefaultNamespace().NamespaceName, name.Split('.')[0]);
                SetBindable((BindableObject)target, BindableProperty.Find(owner, name.Split('.')[1]), node, value, names, scopes);
                return;
            }
            if (targetType == typeof(ResourceDictionary) && name == "Source")
                return;
            var eventInfo = targetType.GetEvent(name);
            if (eventInfo != null)
            {
                var handler = root.GetType().GetMethod(value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                eventInfo.AddEventHandler(target, Delegate.CreateDelegate(eventInfo.EventHandlerType, root, handler));
                return;
            }
            var bindableProperty = target is BindableObject ? BindableProperty.Find(targetType, name) : null;
            if (bindableProperty != null)
            {
                SetBindable((BindableObject)target, bindableProperty, node, value, names, scopes);
                return;
            }
            var property = ValueConversion.FindProperty(targetType, name) ?? throw new XamlParseException($"No property {name} on {targetType.Name}");
            object converted = IsMarkup(value)
                ? ProvideValue(node, value, names, scopes)
                : ValueConversion.FromString(value, property.PropertyType, s => ResolveTypeName(node, s));
            property.SetValue(target, ValueConversion.ConvertTo(converted, property.PropertyType));
        }

        private void SetBindable(BindableObject target, BindableProperty property, XElement node, string value, NameScope names, List<object> scopes)
        {
            object provided = IsMarkup(value)
                ? ProvideValue(node, value, names, scopes)
                : ValueConversion.FromString(value, property.ReturnType, s => ResolveTypeName(node, s));
            if (provided is Binding binding)
                target.SetBinding(property, binding);
            else
                target.SetValue(property, provided);
        }

        private void SetPropertyElement(object target, XElement node, NameScope names, List<object> scopes)
        {
            var property = ValueConversion.FindProperty(target.GetType(), node.Name.LocalName.Split('.')[1]);
            if (property.PropertyType == typeof(ResourceDictionary))
            {
                foreach (var child in node.Elements())
                {
                    string key = child.Attribute(X + "Key")?.Value;
                    var value = Create(child, names, scopes);
                    if (key == null && value is ResourceDictionary dictionary && child == node.Elements().First())
                        property.SetValue(target, dictionary);
                    else
                        AddContent(property.GetValue(target), key, value);
                }
                return;
            }
            var children = node.Elements().Select(child => Create(child, names, scopes)).ToList();
            if (children.Count == 1 && property.CanWrite && property.PropertyType.IsInstanceOfType(children[0]))
                property.SetValue(target, children[0]);
            else
                foreach (var child in children)
                    Add(property.GetValue(target), child);
        }

        private static void AddContent(object target, string key, object child)
        {
            if (target is ResourceDictionary dictionary)
            {
                if (key != null)
                    dictionary.Add(key, child);
                else if (child is Style style)
                    dictionary.Add(style);
                else
                    dictionary.MergedDictionaries.Add((ResourceDictionary)child);
                return;
            }
            var contentProperty = target.GetType().GetCustomAttribute<ContentPropertyAttribute>(true)
                ?? throw new XamlParseException($"{target.GetType().Name} takes no content");
            var property = ValueConversion.FindProperty(target.GetType(), contentProperty.Name);
            if (property.CanWrite && property.PropertyType.IsInstanceOfType(child))
                property.SetValue(target, child);
            else
                Add(property.GetValue(target), child);
        }

        private static void Add(object collection, object item) =>
            collection.GetType().GetMethods().First(m => m.Name == "Add" && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(item))
                .Invoke(collection, new[] { item });

        private static bool IsMarkup(string value) => value.StartsWith("{") && !value.StartsWith("{}");

        private object ProvideValue(XElement node, string text, NameScope names, List<object> scopes)
        {
            var (kind, positional, arguments) = Markup.Parse(text);
            object Argument(string key) => !arguments.TryGetValue(key, out var value) ? null
                : value.StartsWith("'") ? value.Trim('\'')
                : IsMarkup(value) ? ProvideValue(node, value, names, scopes) : value;
            switch (kind)
            {
                case "Binding":
                    // Only Path (or the positional value), Mode, Converter, ConverterParameter,
                    // StringFormat and Source are read. Xamarin.Forms bindings also take keys such
                    // as FallbackValue, TargetNullValue and RelativeSource, which are ignored
                    // here.
                    return new Binding((string)Argument("Path") ?? positional,
                        arguments.TryGetValue("Mode", out var mode) ? Enum.Parse<BindingMode>(mode) : BindingMode.Default,
                        (IValueConverter)Argument("Converter"), Argument("ConverterParameter"), (string)Argument("StringFormat"), Argument("Source"));
                case "StaticResource":
                    return FindResource(positional, scopes);
                case "DynamicResource":
                    return new DynamicResource(positional);
                case "x:Static":
                    int dot = positional.LastIndexOf('.');
                    var owner = ResolveTypeName(node, positional.Substring(0, dot));
                    string member = positional.Substring(dot + 1);
                    return owner.GetField(member)?.GetValue(null) ?? owner.GetProperty(member)?.GetValue(null);
                case "x:Reference":
                    return ((INameScope)names).FindByName(positional) ?? throw new XamlParseException($"Can not find the object referenced by {positional}");
                // Only these five extensions exist in this stub. Xamarin.Forms also provides
                // x:Type, x:Null, x:Array, OnPlatform, OnIdiom, TemplateBinding and others, and
                // all of them throw here.
                default:
                    throw new XamlParseException($"Unknown markup extension {kind}");
            }
        }

        private static object FindResource(string key, List<object> scopes)
        {
            for (int i = scopes.Count - 1; i >= 0; i--)
            {
                var dictionary = scopes[i] as ResourceDictionary
                    ?? (scopes[i] is VisualElement element && element.HasResources ? element.Resources : (scopes[i] as Application)?.Resources);
                if (dictionary != null && dictionary.TryGetValue(key, out var value))
                    return value;
            }
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var global))
                return global;
            throw new XamlParseException($"StaticResource not found for key {key}");
        }

        private static Type ResolveTypeName(XElement node, string qualifiedName)
        {
            var parts = qualifiedName.Split(':');
            var ns = parts.Length == 2 ? node.GetNamespaceOfPrefix(parts[0]) : node.GetDefaultNamespace();
            return ResolveType(node, ns.NamespaceName, parts[parts.Length - 1]);
        }

        private static Type ResolveType(XElement node, string xmlNamespace, string name)
        {
            // Only the Xamarin.Forms namespace and clr-namespace URIs resolve here. Elements in
            // the x namespace, such as x:String or x:Int32, which Xamarin.Forms maps to system
            // types, throw in this stub.
            string clrNamespace = xmlNamespace == Forms ? "Xamarin.Forms"
                : xmlNamespace.StartsWith("clr-namespace:") ? xmlNamespace.Substring(14).Split(';')[0]
                : throw new XamlParseException($"Unknown XML namespace {xmlNamespace}");
            return types.GetOrAdd(clrNamespace + "." + name, fullName => FindType(fullName) ?? LoadApplicationAssemblies(fullName)
                ?? throw new XamlParseException($"Type {fullName} not found"));
        }

        private static Type FindType(string fullName) => AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
            .Select(a => a.GetType(fullName)).FirstOrDefault(t => t != null);

        // A type that only XAML names lives in an assembly that no code has loaded yet: load the application's assemblies.
        private static Type LoadApplicationAssemblies(string fullName)
        {
            foreach (var file in System.IO.Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
                try { Assembly.LoadFrom(file); } catch (BadImageFormatException) { }
            return FindType(fullName);
        }

        private static class Markup
        {
            // "{Kind positional, Key=Value, ...}" with nested braces and quoted values.
            public static (string Kind, string Positional, Dictionary<string, string> Arguments) Parse(string text)
            {
                string inner = text.Trim().Substring(1, text.Trim().Length - 2).Trim();
                int space = inner.IndexOfAny(new[] { ' ', '\t', '\n' });
                string kind = space < 0 ? inner : inner.Substring(0, space);
                string rest = space < 0 ? "" : inner.Substring(space + 1);
                string positional = null;
                var arguments = new Dictionary<string, string>();
                foreach (var part in SplitTopLevel(rest))
                {
                    int equals = part.IndexOf('=');
                    int brace = part.IndexOfAny(new[] { '{', '\'' });
                    if (equals > 0 && (brace < 0 || equals < brace))
                        arguments[part.Substring(0, equals).Trim()] = part.Substring(equals + 1).Trim();
                    else if (part.Length > 0)
                        positional = part;
                }
                return (kind, positional, arguments);
            }

            private static IEnumerable<string> SplitTopLevel(string text)
            {
                int depth = 0, start = 0;
                bool quoted = false;
                for (int i = 0; i < text.Length; i++)
                {
                    char c = text[i];
                    if (c == '\'')
                        quoted = !quoted;
                    else if (!quoted && c == '{')
                        depth++;
                    else if (!quoted && c == '}')
                        depth--;
                    else if (!quoted && depth == 0 && c == ',')
                    {
                        yield return text.Substring(start, i - start).Trim();
                        start = i + 1;
                    }
                }
                yield return text.Substring(start).Trim();
            }
        }
    }
}
