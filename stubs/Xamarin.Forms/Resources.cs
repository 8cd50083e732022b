// Stand-in for Xamarin.Forms 5: resource dictionaries (with merged dictionaries), styles and data templates.
// Nothing is drawn, so styles are kept but not applied.
using System;
using System.Collections.Generic;

namespace Xamarin.Forms
{
    public class ResourceDictionary
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public ICollection<ResourceDictionary> MergedDictionaries { get; } = new List<ResourceDictionary>();

        public IList<Style> Styles { get; } = new List<Style>();

        public object this[string key]
        {
            get => TryGetValue(key, out var value) ? value : throw new KeyNotFoundException($"The resource '{key}' is not present in the dictionary.");
            set => values[key] = value;
        }

        public void Add(string key, object value) => values.Add(key, value);

        /// <summary>
        /// Here an implicit style goes only to the Styles list and no key can find it;
        /// Xamarin.Forms stores it in the dictionary under the target type's full name.
        /// </summary>
        public void Add(Style style) => Styles.Add(style);

        public bool TryGetValue(string key, out object value)
        {
            if (values.TryGetValue(key, out value))
                return true;
            foreach (var merged in MergedDictionaries)
                if (merged.TryGetValue(key, out value))
                    return true;
            return false;
        }
    }

    public sealed class Setter
    {
        public string Property { get; set; }
        public object Value { get; set; }
    }

    [ContentProperty(nameof(Setters))]
    public sealed class Style
    {
        public Type TargetType { get; set; }
        public string Class { get; set; }
        public bool ApplyToDerivedTypes { get; set; }
        public IList<Setter> Setters { get; } = new List<Setter>();
    }

    public class DataTemplate
    {
        public DataTemplate() { }

        public DataTemplate(Func<object> loadTemplate) => LoadTemplate = loadTemplate;

        public Func<object> LoadTemplate { get; set; }

        public object CreateContent() => LoadTemplate?.Invoke();
    }

    public abstract class DataTemplateSelector : DataTemplate
    {
        public DataTemplate SelectTemplate(object item, BindableObject container) => OnSelectTemplate(item, container);

        protected abstract DataTemplate OnSelectTemplate(object item, BindableObject container);
    }
}

namespace Xamarin.Forms.Internals
{
    public sealed class DynamicResource
    {
        public DynamicResource(string key) => Key = key;
        public string Key { get; }
    }
}
