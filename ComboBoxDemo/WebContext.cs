namespace ComboBoxDemo
{
    using System.ServiceModel.DomainServices.Client.ApplicationServices;

    /// <summary>
    /// A client representation of the ASP.NET Authentication, Roles and Profile
    /// services, as well as a gateway to the current ASP.NET HttpContext.
    /// </summary>
    public sealed class WebContext : WebContextBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WebContext" /> class.
        /// </summary>
        public WebContext()
        {

        }

        /// <summary>
        /// Gets the current instance of <see cref="WebContext"/>.
        /// </summary>
        public static new WebContext Current
        {
            // The base Current is cast to this type, so a context of another WebContextBase type
            // throws InvalidCastException. A null Current returns null.
            get { return (WebContext)WebContextBase.Current; }
        }
    }
}
