// Stands in for IIS: serves the [EnableClientAccess] domain services of an ASP.NET site over HTTP, with the site's
// Web.config as the configuration and the HTTP Basic user name as the signed-in user.
namespace RiaHost
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Reflection;
    using System.Security.Principal;
    using System.ServiceModel.DomainServices.Hosting;
    using System.Text;
    using System.Web;
    using System.Web.Hosting;

    /// <summary>The host: <c>riahost SITE_FOLDER http://127.0.0.1:PORT/</c>.</summary>
    public static class Program
    {
        /// <summary>Runs the site in an application domain of its own, as ASP.NET does, then answers requests until the process ends.</summary>
        public static int Main(string[] args)
        {
            string site = Path.GetFullPath(args[0]);
            if (AppDomain.CurrentDomain.IsDefaultAppDomain())
            {
                AppDomain domain = AppDomain.CreateDomain(site, null, new AppDomainSetup { ApplicationBase = site, PrivateBinPath = "bin" });
                domain.SetData(".appPath", site + Path.DirectorySeparatorChar);
                domain.SetData(".appVPath", "/");
                domain.SetData(".:!MonoAspNetHostedApp!:.", "yes");
                domain.SetData("DataDirectory", Path.Combine(site, "App_Data"));
                return domain.ExecuteAssembly(typeof(Program).Assembly.Location, args);
            }

            DomainServiceEndpoint[] endpoints = Directory.GetFiles(Path.Combine(site, "bin"), "*.dll")
                .SelectMany(f => Assembly.Load(AssemblyName.GetAssemblyName(f)).GetTypes())
                .Where(t => t.IsDefined(typeof(EnableClientAccessAttribute)))
                .Select(t => new DomainServiceEndpoint(t)).ToArray();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(args[1]);
            listener.Start();
            Console.WriteLine("Listening on " + args[1] + " for " + string.Join(", ", endpoints.Select(e => e.Address)));
            // Requests are answered one at a time on this thread, unlike IIS, which serves them
            // concurrently.
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string[] path = context.Request.Url.AbsolutePath.Split('/');
                DomainServiceEndpoint endpoint = endpoints.FirstOrDefault(e => path.Length > 1 && e.Address == path[path.Length - 2]);
                byte[] body = new byte[0];
                string authorization = context.Request.Headers["Authorization"] ?? string.Empty;
                // Only the user name is taken and the password is ignored, unlike IIS Basic
                // authentication, which checks both against Windows accounts.
                string user = authorization.StartsWith("Basic ", StringComparison.Ordinal)
                    ? Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6))).Split(':')[0] : string.Empty;
                HttpContext.Current = new HttpContext(new SimpleWorkerRequest(context.Request.Url.AbsolutePath.TrimStart('/'), string.Empty, TextWriter.Null));
                HttpContext.Current.User = new GenericPrincipal(new GenericIdentity(user, "Basic"), new string[0]);
                context.Response.StatusCode = endpoint == null ? 404 : endpoint.Answer(path[path.Length - 1], context.Request.InputStream, out body);
                if (context.Response.StatusCode == 401)
                {
                    context.Response.AddHeader("WWW-Authenticate", "Basic");
                }

                context.Response.ContentType = "text/xml";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }
}
