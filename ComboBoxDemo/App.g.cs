// Generated from App.xaml, as the Silverlight build does.
namespace ComboBoxDemo
{
    /// <summary>The application, as App.xaml declares it.</summary>
    public partial class App : System.Windows.Application
    {
        private bool _contentLoaded;

        /// <summary>Loads App.xaml.</summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
            {
                return;
            }

            this._contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/ComboBoxDemo;component/App.xaml", System.UriKind.Relative));
        }
    }
}
