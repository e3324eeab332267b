// Stands in for the browser's Silverlight plug-in: runs a client application on a UI thread and is its text screen.
namespace SilverlightHost
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls.Primitives;

    /// <summary>The plug-in: <c>sllauncher CLIENT.dll http://[user@]127.0.0.1:PORT/</c>.</summary>
    public static class Program
    {
        /// <summary>
        /// Creates the application on the UI thread and raises Startup; whenever the application is idle, prints its
        /// screen and takes a line of input (<c>click NAME</c>); end of input raises Exit.
        /// </summary>
        /// <param name="args">The client assembly and the address of its site.</param>
        public static void Main(string[] args)
        {
            string client = Path.GetFullPath(args[0]);
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                string file = Path.Combine(Path.GetDirectoryName(client), new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(file) ? Assembly.LoadFrom(file) : null;
            };
            Type type = Assembly.LoadFrom(client).GetTypes().Single(t => t.IsSubclassOf(typeof(Application)));
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                Application application = (Application)Activator.CreateInstance(type);
                application.Host.Source = new Uri(args[1]);
                application.Start();
            });
            Deployment.Current.Dispatcher.Run(() =>
            {
                FrameworkElement root = (FrameworkElement)Application.Current.RootVisual;
                Console.WriteLine("== screen");
                Print(root, string.Empty);
                string[] line = (Console.ReadLine() ?? "exit").Split(' ');
                if (line[0] == "click")
                {
                    Deployment.Current.Dispatcher.BeginInvoke(() => ((ButtonBase)root.FindName(line[1])).OnClick());
                }

                if (line[0] == "exit")
                {
                    Application.Current.Stop();
                }

                return line[0] != "exit";
            });

            // Ends the process at once: returning from Main lets Mono stop its idle I/O thread, which at times aborts.
            Environment.Exit(0);
        }

        private static void Print(FrameworkElement element, string indent)
        {
            string[] state = new[] { "IsBusy", "Opacity", "DataContext", "ItemsSource", "Content" }
                .Select(name => new { name, property = element.GetType().GetProperty(name) })
                .Select(p => new { p.name, value = p.property == null ? null : p.property.GetValue(element) })
                .Where(p => p.value != null && !(p.value is FrameworkElement))
                .Select(p => p.name + "=" + (p.value is IEnumerable && !(p.value is string) ? "[" + string.Join(", ", ((IEnumerable)p.value).Cast<object>()) + "]" : p.value))
                .ToArray();
            Console.WriteLine(indent + element.GetType().Name + " " + element.Name + " " + string.Join(" ", state));
            foreach (FrameworkElement child in element.ChildElements)
            {
                Print(child, indent + "  ");
            }
        }
    }
}
