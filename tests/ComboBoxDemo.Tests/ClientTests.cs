/*
 * Starts the client in the Silverlight launcher against a fresh Site, feeding click commands on
 * standard input and reading the screen dumps it writes. One test checks the page after a
 * signed-in start, one checks that unhandled errors reach the browser while the app goes on, and
 * one checks App's service registration in process.
 */
namespace ComboBoxDemo.Tests
{
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using Xunit;

    /// <summary>
    /// The client as a user runs it: the launcher with input lines in and screen text out, against the server.
    /// </summary>
    public class ClientTests
    {
        [Fact]
        public void StartShowsPersonGendersAndUserThenButtonsWork()
        {
            // The user carries its own @ because Run pastes it straight before the host; after
            // splitting on the screen marker, entry 0 holds whatever precedes the first screen.
            string[] screens = Run("pepa@", "click radButton1\nclick radButton2\n").Split(new[] { "== screen\n" }, System.StringSplitOptions.None);
            Assert.Contains("RadBusyIndicator loadIndicator IsBusy=False", screens[1]);
            Assert.Contains("Grid mainPanel Opacity=100\n", screens[1]);
            Assert.Contains("MainPage  Opacity=1 DataContext=Osoba : 2\n", screens[1]);
            Assert.Contains("RadComboBox cbPohlavi Opacity=1 ItemsSource=[Pohlavi : 1, Pohlavi : 2]\n", screens[1]);
            Assert.Contains("RadButton radButton1 Opacity=1 Content=pepa\n", screens[1]);
            Assert.EndsWith("MessageBox: zena\n", screens[1]);
            // The later screen matches the first apart from the message line.
            Assert.Equal(screens[1].Replace("MessageBox: zena\n", string.Empty), screens[3]);
        }

        [Fact]
        public void UnhandledErrorsAreReportedToTheBrowserAndTheAppGoesOn()
        {
            // With no user, GetOsobaById is denied and the click then hits a null reference; both
            // appear as Eval lines.
            string[] reports = Run(string.Empty, "click radButton1\n").Split('\n').Where(l => l.StartsWith("Eval: ")).ToArray();
            Assert.Equal(2, reports.Length);
            Assert.StartsWith("Eval: throw new Error(\"Unhandled Error in Silverlight Application Access to operation 'GetOsobaById' was denied.", reports[0]);
            Assert.StartsWith("Eval: throw new Error(\"Unhandled Error in Silverlight Application Object reference not set", reports[1]);
        }

        [Fact]
        public void AppRegistersTheWebContext()
        {
            App app = new App();
            IApplicationService service = app.ApplicationLifetimeObjects.OfType<IApplicationService>().Single();
            service.StartService(new ApplicationServiceContext());
            Assert.Same(service, WebContext.Current);
        }

        private static string Run(string user, string input)
        {
            using (Site site = new Site())
            {
                Process launcher = Site.Start("mono", Path.Combine(Site.Root, "stubs/SilverlightHost/bin/sllauncher.exe") + " "
                    + Path.Combine(Site.Root, "ComboBoxDemo/bin/ComboBoxDemo.dll") + " http://" + user + "127.0.0.1:" + site.Port + "/");
                // Closing input ends the command stream; all output is read before waiting so a
                // full pipe cannot stall the launcher, and an exit later than 30 s fails the test.
                launcher.StandardInput.Write(input);
                launcher.StandardInput.Close();
                string screen = launcher.StandardOutput.ReadToEnd();
                Assert.True(launcher.WaitForExit(30000));
                return screen;
            }
        }
    }
}
