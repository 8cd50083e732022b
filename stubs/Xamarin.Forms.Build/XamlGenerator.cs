// Stand-in for the Xamarin.Forms XAML build task (XamlG): for each .xaml with x:Class it writes
// InitializeComponent(), which loads the XAML at run time, and one field per x:Name outside DataTemplates.
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Microsoft.CodeAnalysis;

namespace Xamarin.Forms.Build
{
    [Generator]
    public sealed class XamlGenerator : IIncrementalGenerator
    {
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2009/xaml";
        private const string Forms = "http://xamarin.com/schemas/2014/forms";

        public void Initialize(IncrementalGeneratorInitializationContext context)
        {
            var files = context.AdditionalTextsProvider
                .Where(f => f.Path.EndsWith(".xaml"))
                .Select((f, token) => (f.Path, Text: f.GetText(token)?.ToString()));
            context.RegisterSourceOutput(files, (output, file) =>
            {
                var root = XDocument.Parse(file.Text).Root;
                string fullName = root.Attribute(X + "Class")?.Value;
                if (fullName == null)
                    return;
                int dot = fullName.LastIndexOf('.');
                var source = new StringBuilder();
                source.AppendLine("namespace " + fullName.Substring(0, dot) + " {");
                // Unlike the Xamarin.Forms XamlG task, this stub puts no XamlFilePath attribute on
                // the generated partial class.
                source.AppendLine("partial class " + fullName.Substring(dot + 1) + " {");
                var named = root.DescendantsAndSelf()
                    .Where(e => e.Attribute(X + "Name") != null && !e.Ancestors().Any(a => a.Name.LocalName == "DataTemplate"))
                    .Select(e => (Name: e.Attribute(X + "Name").Value, Type: TypeName(e)))
                    .ToList();
                // Every x:Name here becomes a private field, whereas XamlG honours
                // x:FieldModifier, which this stub ignores.
                foreach (var (name, type) in named)
                    source.AppendLine($"private {type} {name};");
                source.AppendLine("private void InitializeComponent() {");
                source.AppendLine($"global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof({fullName.Substring(dot + 1)}));");
                foreach (var (name, type) in named)
                    source.AppendLine($"{name} = global::Xamarin.Forms.NameScopeExtensions.FindByName<{type}>(this, \"{name}\");");
                source.AppendLine("}}}");
                output.AddSource(fullName + ".xaml.g.cs", source.ToString());
            });
        }

        private static string TypeName(XElement element)
        {
            string ns = element.Name.NamespaceName;
            string clr = ns == Forms ? "Xamarin.Forms" : ns.Substring("clr-namespace:".Length).Split(';')[0];
            return "global::" + clr + "." + element.Name.LocalName;
        }
    }
}
