// Stands in for Telerik Reporting's Silverlight viewer (Telerik.ReportViewer.Silverlight): the element that MainPage
// places; no report is set on it.
namespace Telerik.ReportViewer.Silverlight
{
    using System.Windows.Controls;

    /// <summary>Shows a report.</summary>
    public class ReportViewer : Control
    {
    }
}
