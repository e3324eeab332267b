// Stands in for Telerik UI for Silverlight (Telerik.Windows.Controls): the controls that MainPage uses, holding the
// state that the page sets.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]

namespace Telerik.Windows.Controls
{
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    /// <summary>A button.</summary>
    public class RadButton : ButtonBase
    {
    }

    /// <summary>A combo box.</summary>
    public class RadComboBox : ItemsControl
    {
    }

    /// <summary>Shows that the application is busy.</summary>
    public class RadBusyIndicator : ContentControl
    {
        /// <summary>Gets or sets a value indicating whether the indicator shows.</summary>
        public bool IsBusy { get; set; }
    }
}
