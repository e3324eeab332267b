// Stands in for Silverlight's XAML parser: builds a component's element tree from its XAML with System.Xml.Linq.
namespace System.Windows
{
    using System.Collections;
    using System.ComponentModel;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Markup;
    using System.Xml.Linq;

    /// <summary>Reads XAML: elements by XML namespace, x:Name, property elements, attached properties, attribute values and events.</summary>
    internal static class XamlLoader
    {
        /// <summary>
        /// Of the XAML namespace's attributes, only x:Name is applied here. Others such as x:Key
        /// are skipped, whereas Silverlight's parser uses them.
        /// </summary>
        private const string XamlNamespace = "http://schemas.microsoft.com/winfx/2006/xaml";

        internal static void Load(object component, XElement root)
        {
            Apply(component, root, component);
        }

        private static void Apply(object target, XElement element, object component)
        {
            foreach (XAttribute attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                string[] name = attribute.Name.LocalName.Split('.');
                EventInfo handler = target.GetType().GetEvent(name[0]);
                if (attribute.Name.NamespaceName == XamlNamespace)
                {
                    if (name[0] == "Name")
                    {
                        ((FrameworkElement)target).Name = attribute.Value;
                    }
                }
                else if (name.Length == 2)
                {
                    MethodInfo setter = ResolveType(element.GetDefaultNamespace(), name[0], component).GetMethod("Set" + name[1]);
                    setter.Invoke(null, new[] { target, Convert(attribute.Value, setter.GetParameters()[1].ParameterType) });
                }
                else if (handler != null)
                {
                    MethodInfo method = component.GetType().GetMethod(attribute.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, component, method));
                }
                else
                {
                    PropertyInfo property = target.GetType().GetProperty(name[0]);
                    property.SetValue(target, Convert(attribute.Value, property.PropertyType));
                }
            }

            foreach (XElement child in element.Elements())
            {
                string[] name = child.Name.LocalName.Split('.');
                if (name.Length == 2)
                {
                    // A property element's children are only added to a collection property here.
                    // Silverlight's parser can also set a single-valued property from a property
                    // element.
                    foreach (XElement item in child.Elements())
                    {
                        ((IList)target.GetType().GetProperty(name[1]).GetValue(target)).Add(Create(item, component));
                    }

                    continue;
                }

                PropertyInfo content = target.GetType().GetProperty(target.GetType().GetCustomAttribute<ContentPropertyAttribute>(true).Name);
                object value = Create(child, component);
                IList list = content.GetValue(target) as IList;
                if (list != null)
                {
                    list.Add(value);
                }
                else
                {
                    content.SetValue(target, value);
                }
            }
        }

        private static object Create(XElement element, object component)
        {
            object item = Activator.CreateInstance(ResolveType(element.Name.Namespace, element.Name.LocalName, component));
            Apply(item, element, component);
            return item;
        }

        private static Type ResolveType(XNamespace xmlNamespace, string name, object component)
        {
            string uri = xmlNamespace.NamespaceName;
            if (uri.StartsWith("clr-namespace:", StringComparison.Ordinal))
            {
                string[] parts = uri.Substring("clr-namespace:".Length).Split(new[] { ";assembly=" }, StringSplitOptions.None);
                return Assembly.Load(parts[1]).GetType(parts[0] + "." + name, true);
            }

            Assembly assembly = component.GetType().Assembly;
            return new[] { assembly }.Concat(assembly.GetReferencedAssemblies().Select(Assembly.Load))
                .SelectMany(a => a.GetCustomAttributes<XmlnsDefinitionAttribute>().Where(d => d.XmlNamespace == uri).Select(d => a.GetType(d.ClrNamespace + "." + name)))
                .First(t => t != null);
        }

        /// <summary>
        /// Attribute values go only through the target type's TypeConverter. A braced markup
        /// extension such as {Binding} reaches it as plain text, while Silverlight's parser
        /// evaluates it.
        /// </summary>
        private static object Convert(string value, Type type)
        {
            return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(value);
        }
    }
}
