// Stands in for Silverlight's elements and controls (System.Windows, System.Windows.Controls): the element tree
// that XAML builds, holding the state that the application sets.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "System.Windows")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "System.Windows.Controls")]

namespace System.Windows
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>An element of the screen.</summary>
    public abstract class UIElement
    {
        /// <summary>Gets or sets the element's opacity.</summary>
        public double Opacity { get; set; } = 1.0;
    }

    /// <summary>An element with a name, data and child elements.</summary>
    public abstract class FrameworkElement : UIElement
    {
        /// <summary>Gets or sets the element's name (x:Name).</summary>
        public string Name { get; set; }

        /// <summary>Gets or sets the data that the element shows.</summary>
        public object DataContext { get; set; }

        internal virtual IEnumerable<FrameworkElement> ChildElements
        {
            get { return Enumerable.Empty<FrameworkElement>(); }
        }

        /// <summary>Finds the element of a name in this element's tree.</summary>
        public object FindName(string name)
        {
            return this.Name == name ? this : this.ChildElements.Select(c => c.FindName(name)).FirstOrDefault(e => e != null);
        }
    }
}

namespace System.Windows.Controls
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Markup;

    /// <summary>A control.</summary>
    public abstract class Control : FrameworkElement
    {
    }

    /// <summary>A control with one piece of content.</summary>
    [ContentProperty("Content")]
    public class ContentControl : Control
    {
        /// <summary>Gets or sets the content.</summary>
        public object Content { get; set; }

        internal override IEnumerable<FrameworkElement> ChildElements
        {
            get { return new[] { this.Content }.OfType<FrameworkElement>(); }
        }
    }

    /// <summary>A control made of other elements, with its own XAML.</summary>
    public class UserControl : ContentControl
    {
    }

    /// <summary>A control that shows a list of items.</summary>
    public class ItemsControl : Control
    {
        /// <summary>Gets or sets the items.</summary>
        public IEnumerable ItemsSource { get; set; }
    }

    /// <summary>An element that lays out child elements.</summary>
    [ContentProperty("Children")]
    public abstract class Panel : FrameworkElement
    {
        /// <summary>Gets or sets the background brush, by name.</summary>
        public string Background { get; set; }

        /// <summary>Gets the child elements.</summary>
        public IList<UIElement> Children { get; } = new List<UIElement>();

        internal override IEnumerable<FrameworkElement> ChildElements
        {
            get { return this.Children.OfType<FrameworkElement>(); }
        }
    }

    /// <summary>A panel of rows.</summary>
    public class Grid : Panel
    {
        private static readonly Dictionary<UIElement, int> Rows = new Dictionary<UIElement, int>();

        /// <summary>Gets the row definitions.</summary>
        public IList<RowDefinition> RowDefinitions { get; } = new List<RowDefinition>();

        /// <summary>Puts an element in a row.</summary>
        public static void SetRow(UIElement element, int value)
        {
            Rows[element] = value;
        }
    }

    /// <summary>A row of a grid.</summary>
    public sealed class RowDefinition
    {
        /// <summary>Gets or sets the row's height: Auto, * or pixels.</summary>
        public string Height { get; set; }
    }
}

namespace System.Windows.Controls.Primitives
{
    /// <summary>A control that can be clicked.</summary>
    public abstract class ButtonBase : ContentControl
    {
        /// <summary>Occurs when the button is clicked.</summary>
        public event RoutedEventHandler Click;

        internal void OnClick()
        {
            this.Click?.Invoke(this, new RoutedEventArgs());
        }
    }
}
