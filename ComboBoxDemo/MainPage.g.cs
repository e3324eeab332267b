// Generated from MainPage.xaml, as the Silverlight build does.
namespace ComboBoxDemo
{
    /// <summary>The page, as MainPage.xaml declares it.</summary>
    public partial class MainPage : System.Windows.Controls.UserControl
    {
        internal System.Windows.Controls.Grid LayoutRoot;

        internal Telerik.Windows.Controls.RadBusyIndicator loadIndicator;

        internal System.Windows.Controls.Grid mainPanel;

        internal Telerik.Windows.Controls.RadComboBox cbPohlavi;

        internal Telerik.Windows.Controls.RadButton radButton1;

        internal Telerik.Windows.Controls.RadButton radButton2;

        internal Telerik.ReportViewer.Silverlight.ReportViewer reportViewer1;

        private bool _contentLoaded;

        /// <summary>Loads MainPage.xaml and finds its named elements.</summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
            {
                return;
            }

            this._contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/ComboBoxDemo;component/MainPage.xaml", System.UriKind.Relative));
            this.LayoutRoot = (System.Windows.Controls.Grid)this.FindName("LayoutRoot");
            this.loadIndicator = (Telerik.Windows.Controls.RadBusyIndicator)this.FindName("loadIndicator");
            this.mainPanel = (System.Windows.Controls.Grid)this.FindName("mainPanel");
            this.cbPohlavi = (Telerik.Windows.Controls.RadComboBox)this.FindName("cbPohlavi");
            this.radButton1 = (Telerik.Windows.Controls.RadButton)this.FindName("radButton1");
            this.radButton2 = (Telerik.Windows.Controls.RadButton)this.FindName("radButton2");
            this.reportViewer1 = (Telerik.ReportViewer.Silverlight.ReportViewer)this.FindName("reportViewer1");
        }
    }
}
