// Stands in for WCF RIA Services' application services (System.ServiceModel.DomainServices.Client.ApplicationServices):
// the web context that an application registers among its lifetime objects.
namespace System.ServiceModel.DomainServices.Client.ApplicationServices
{
    using System.Windows;

    /// <summary>The application's web context: current while the application runs it as a lifetime object.</summary>
    public abstract class WebContextBase : IApplicationService
    {
        private static WebContextBase current;

        /// <summary>Gets the application's web context.</summary>
        public static WebContextBase Current
        {
            get
            {
                if (current == null)
                {
                    throw new InvalidOperationException("No WebContext is started: add one to Application.ApplicationLifetimeObjects in the App constructor.");
                }

                return current;
            }
        }

        /// <summary>Makes this context the current one.</summary>
        void IApplicationService.StartService(ApplicationServiceContext context)
        {
            current = this;
        }

        /// <summary>Ends this context.</summary>
        void IApplicationService.StopService()
        {
            current = null;
        }
    }
}
