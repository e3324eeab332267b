// Stands in for the Silverlight runtime (System.Windows): the application, its start and its lifetime objects, the
// UI thread's dispatcher, and what reaches the browser. The plug-in that runs it is stubs/SilverlightHost.
namespace System.Windows
{
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Interop;
    using System.Windows.Threading;
    using System.Xml.Linq;

    /// <summary>A service that runs as long as the application does.</summary>
    public interface IApplicationService
    {
        /// <summary>Starts the service, before the application's Startup.</summary>
        void StartService(ApplicationServiceContext context);

        /// <summary>Stops the service, after the application's Exit.</summary>
        void StopService();
    }

    /// <summary>What the application hands its services at start.</summary>
    public sealed class ApplicationServiceContext
    {
    }

    /// <summary>The arguments of <see cref="Application.Startup"/>.</summary>
    public sealed class StartupEventArgs : EventArgs
    {
    }

    /// <summary>The arguments of <see cref="Application.UnhandledException"/>.</summary>
    public sealed class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        /// <summary>Initializes a new instance of the <see cref="ApplicationUnhandledExceptionEventArgs"/> class.</summary>
        public ApplicationUnhandledExceptionEventArgs(Exception exceptionObject, bool handled)
        {
            this.ExceptionObject = exceptionObject;
            this.Handled = handled;
        }

        /// <summary>Gets the exception.</summary>
        public Exception ExceptionObject { get; private set; }

        /// <summary>Gets or sets a value indicating whether the application goes on.</summary>
        public bool Handled { get; set; }
    }

    /// <summary>A Silverlight application.</summary>
    public class Application
    {
        /// <summary>Initializes a new instance of the <see cref="Application"/> class, the current one.</summary>
        public Application()
        {
            Current = this;
            this.ApplicationLifetimeObjects = new List<object>();
            this.Host = new SilverlightHost();
        }

        /// <summary>Occurs when the application starts.</summary>
        public event EventHandler<StartupEventArgs> Startup;

        /// <summary>Occurs when the application ends.</summary>
        public event EventHandler Exit;

        /// <summary>Occurs when code on the UI thread throws.</summary>
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        /// <summary>Gets the running application.</summary>
        public static Application Current { get; private set; }

        /// <summary>Gets or sets the application's screen.</summary>
        public UIElement RootVisual { get; set; }

        /// <summary>Gets the services that run as long as the application does.</summary>
        public IList ApplicationLifetimeObjects { get; private set; }

        /// <summary>Gets the plug-in that runs the application.</summary>
        public SilverlightHost Host { get; private set; }

        /// <summary>Loads a component's XAML, embedded in its assembly, into the component.</summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(new[] { ";component/" }, StringSplitOptions.None);
            Assembly assembly = AppDomain.CurrentDomain.GetAssemblies().First(a => a.GetName().Name == parts[0]);
            using (Stream stream = assembly.GetManifestResourceStream(parts[1]))
            {
                XamlLoader.Load(component, XElement.Load(stream));
            }
        }

        internal void Start()
        {
            this.ApplicationLifetimeObjects.OfType<IApplicationService>().ToList().ForEach(s => s.StartService(new ApplicationServiceContext()));
            this.Startup?.Invoke(this, new StartupEventArgs());
        }

        internal void Stop()
        {
            this.Exit?.Invoke(this, EventArgs.Empty);
            this.ApplicationLifetimeObjects.OfType<IApplicationService>().ToList().ForEach(s => s.StopService());
        }

        internal bool Report(Exception exception)
        {
            ApplicationUnhandledExceptionEventArgs args = new ApplicationUnhandledExceptionEventArgs(exception, false);
            this.UnhandledException?.Invoke(this, args);
            return args.Handled;
        }
    }

    /// <summary>The running application's deployment.</summary>
    public sealed class Deployment
    {
        /// <summary>Gets the current deployment.</summary>
        public static Deployment Current { get; } = new Deployment();

        /// <summary>Gets the UI thread's dispatcher.</summary>
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    /// <summary>Shows a message to the user.</summary>
    public static class MessageBox
    {
        /// <summary>Shows a message: the plug-in prints it.</summary>
        public static void Show(string messageBoxText)
        {
            Console.WriteLine("MessageBox: " + messageBoxText);
        }
    }

    /// <summary>The arguments of a routed event.</summary>
    public class RoutedEventArgs : EventArgs
    {
    }

    /// <summary>Handles a routed event.</summary>
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);
}

namespace System.Windows.Interop
{
    /// <summary>The plug-in that runs the application.</summary>
    public sealed class SilverlightHost
    {
        /// <summary>Gets the address of the application's site.</summary>
        public Uri Source { get; internal set; }
    }
}

namespace System.Windows.Browser
{
    /// <summary>The page that holds the plug-in.</summary>
    public static class HtmlPage
    {
        /// <summary>Gets the page's window.</summary>
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    /// <summary>The browser window.</summary>
    public sealed class HtmlWindow
    {
        /// <summary>Hands script to the browser: the plug-in prints it.</summary>
        public object Eval(string code)
        {
            Console.WriteLine("Eval: " + code);
            return null;
        }
    }
}

namespace System.Windows.Threading
{
    using System.Collections.Concurrent;
    using System.Threading;

    /// <summary>Runs work on the UI thread, one item at a time.</summary>
    public sealed class Dispatcher
    {
        private readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        private int operations;

        /// <summary>Queues work for the UI thread.</summary>
        public void BeginInvoke(Action a)
        {
            this.queue.Add(a);
        }

        /// <summary>Runs the queue on this thread; when nothing is queued or under way, asks <paramref name="idle"/> whether to go on.</summary>
        internal void Run(Func<bool> idle)
        {
            SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(this));
            while (true)
            {
                Action action;
                if (!this.queue.TryTake(out action))
                {
                    if (this.operations == 0 && !idle())
                    {
                        return;
                    }

                    action = this.queue.Take();
                }

                try
                {
                    action();
                }
                catch (Exception exception) when (Application.Current.Report(exception))
                {
                }
            }
        }

        private sealed class DispatcherSynchronizationContext : SynchronizationContext
        {
            private readonly Dispatcher dispatcher;

            public DispatcherSynchronizationContext(Dispatcher dispatcher)
            {
                this.dispatcher = dispatcher;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                this.dispatcher.BeginInvoke(() => d(state));
            }

            public override void OperationStarted()
            {
                Interlocked.Increment(ref this.dispatcher.operations);
            }

            public override void OperationCompleted()
            {
                Interlocked.Decrement(ref this.dispatcher.operations);
            }
        }
    }
}
