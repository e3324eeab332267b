namespace ComboBoxDemo.Tests
{
    using System;
    using System.Collections.Concurrent;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;
    using Xunit;

    /// <summary>
    /// The server as a user starts it: riahost.exe on a free loopback port, over a copy of the site whose database
    /// has two genders and three persons (Jan and Petr of gender 1, Eva of gender 2, ID 2).
    /// </summary>
    internal sealed class Site : IDisposable
    {
        /// <summary>The checkout's root folder.</summary>
        internal static readonly string Root = FindRoot(AppDomain.CurrentDomain.BaseDirectory);

        /// <summary>
        /// A random folder per instance keeps each run's database separate.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        private readonly Process host;

        /// <summary>Initializes a new instance of the <see cref="Site"/> class and starts the server.</summary>
        public Site()
        {
            string site = Path.Combine(Root, "ComboBoxDemo.Web");
            Directory.CreateDirectory(Path.Combine(this.folder, "App_Data"));
            Directory.CreateDirectory(Path.Combine(this.folder, "bin"));
            File.Copy(Path.Combine(site, "Web.config"), Path.Combine(this.folder, "Web.config"));
            foreach (string file in Directory.GetFiles(Path.Combine(site, "bin")))
            {
                File.Copy(file, Path.Combine(this.folder, "bin", Path.GetFileName(file)));
            }

            // Row IDs follow the insert order, so gender 2 is zena and person 2 is Eva.
            Process sqlite = Start("sqlite3", Path.Combine(this.folder, "App_Data/Adresar.db"));
            sqlite.StandardInput.Write(File.ReadAllText(Path.Combine(site, "App_Data/Adresar.sql"))
                + "INSERT INTO Pohlavi (Nazev) VALUES ('muz'), ('zena');"
                + "INSERT INTO Osoba (Jmeno, Pohlavi_ID) VALUES ('Jan', 1), ('Eva', 2), ('Petr', 1);");
            // Closing input ends sqlite3's script, and waiting makes sure the database is written
            // before the server opens it.
            sqlite.StandardInput.Close();
            sqlite.WaitForExit();
            // Port 0 makes the system pick a free port. The listener is stopped so riahost can
            // bind that port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            this.Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            this.host = Start("mono", Path.Combine(Root, "stubs/RiaHost/bin/riahost.exe") + " " + this.folder + " http://127.0.0.1:" + this.Port + "/");
            // ReadLine blocks until the server reports it is ready, so no request goes out before
            // it listens.
            Assert.StartsWith("Listening", this.host.StandardOutput.ReadLine());
        }

        /// <summary>Gets the server's port.</summary>
        public int Port { get; private set; }

        /// <summary>Gives the service's address, with a signed-in user or none.</summary>
        public Uri Service(string user)
        {
            return new Uri("http://" + (user == null ? string.Empty : user + "@") + "127.0.0.1:" + this.Port + "/ComboBoxDemo-Web-AdresarDomainService.svc");
        }

        /// <summary>Stops the server and removes its copy of the site.</summary>
        public void Dispose()
        {
            // The host is waited for before the folder is deleted, so none of its files are still
            // open.
            this.host.Kill();
            this.host.WaitForExit();
            Directory.Delete(this.folder, true);
        }

        /// <summary>Starts a program with its standard streams redirected.</summary>
        internal static Process Start(string program, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo(program, arguments)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            return Process.Start(start);
        }

        private static string FindRoot(string folder)
        {
            // The trailing slash is trimmed so GetDirectoryName climbs one level. If no ancestor
            // holds the solution, the climb ends in an exception.
            return File.Exists(Path.Combine(folder, "ComboBoxDemo.sln")) ? folder : FindRoot(Path.GetDirectoryName(folder.TrimEnd('/')));
        }
    }

    /// <summary>A SynchronizationContext that runs what is posted to it when the test pumps it, on the test's thread.</summary>
    internal sealed class Pump : SynchronizationContext
    {
        private readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        /// <summary>Initializes a new instance of the <see cref="Pump"/> class, the test thread's context.</summary>
        public Pump()
        {
            // The context is installed on the constructing thread, so continuations posted there
            // run only inside Until.
            SetSynchronizationContext(this);
        }

        /// <inheritdoc/>
        public override void Post(SendOrPostCallback d, object state)
        {
            this.queue.Add(() => d(state));
        }

        /// <summary>Runs what is posted until the condition holds.</summary>
        public void Until(Func<bool> done)
        {
            // The condition is checked first, so Until returns at once if it already holds.
            while (!done())
            {
                Action action;
                // Each wait is bounded, so a missing completion fails the test instead of hanging
                // it.
                Assert.True(this.queue.TryTake(out action, 30000), "Nothing completed in 30 s.");
                action();
            }
        }
    }
}
