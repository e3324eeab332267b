namespace ComboBoxDemo
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Startup page for the application.
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="App"/> class.
        /// </summary>
        public App()
        {
            // Handlers are attached in the constructor, before Startup is raised.
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;

            this.InitializeComponent();
            // Registered in the constructor so the WebContext is in place before Startup runs.
            this.ApplicationLifetimeObjects.Add(new WebContext());
        }

        /// <summary>
        /// Handles the startup of the application.
        /// </summary>
        /// <param name="sender">An object.</param>
        /// <param name="e">Arguments for <see cref="StartupEventArgs"/>.</param>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Creating MainPage starts its data loads at once.
            this.RootVisual = new MainPage();
        }

        /// <summary>
        /// Handles application exit.
        /// </summary>
        /// <param name="sender">An object.</param>
        /// <param name="e">Arguments for <see cref="EventArgs"/>.</param>
        private void Application_Exit(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles unhandled exceptions.
        /// </summary>
        /// <param name="sender">An object.</param>
        /// <param name="e">Arguments for <see cref="ApplicationUnhandledExceptionEventArgs"/>.</param>
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // If the app is running outside of the debugger then report the exception using
            // the browser's exception mechanism. On IE this will display it a yellow alert 
            // icon in the status bar and Firefox will display a script error.
            if (!System.Diagnostics.Debugger.IsAttached)
            {
                // NOTE: This will allow the application to continue running after an exception has been thrown
                // but not handled. For production applications, this error handling should be replaced with 
                // something that will report the error to the website and stop the application.
                e.Handled = true;
                // Deferred through the dispatcher, so the report runs on the UI thread after this
                // handler has returned.
                Deployment.Current.Dispatcher.BeginInvoke(() => this.ReportErrorToDOM(e));
            }
        }

        /// <summary>
        /// Sends error details to the browser.
        /// </summary>
        /// <param name="e">Application unhandled exception event arguments.</param>
        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            // Any failure while reporting is swallowed, so reporting never raises a second
            // unhandled exception.
            try
            {
                // Message and stack trace are joined with no separator.
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Double quotes become single quotes and CRLF becomes a literal \n, so the text
                // fits inside the double-quoted script string built below. For example, say "x"
                // becomes say 'x'.
                errorMsg = errorMsg.Replace('"', '\'').Replace("\r\n", @"\n");

                // The evaluated script throws a script Error, which the browser reports as a
                // script error.
                System.Windows.Browser.HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
            }
            catch (Exception)
            {
            }
        }
    }
}
