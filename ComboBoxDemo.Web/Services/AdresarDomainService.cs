namespace ComboBoxDemo.Web
{
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.ServiceModel.DomainServices.Hosting;
    using System.ServiceModel.DomainServices.Server;
    using Telerik.OpenAccess;
    
    // Implements application logic using the AdresarEntityDiagrams context.
    [EnableClientAccess()]
    public class AdresarDomainService : OpenAccessDomainService<AdresarEntityDiagrams>
    {
        /// <summary>
        /// Returns the query unexecuted so that client-side filtering, sorting and paging run in
        /// the database.
        /// </summary>
        public IQueryable<Osoba> GetOsobas()
        {
            // Retrieve data for the Osobas table using the AdresarEntityDiagrams object context. 
            // Ensure that all needed properties on the entities are loaded. 
            // You can use the Include method to eagerly fetch related entities, or change 
            // the QueryStrategy of the context which will always pre-fetch entities, but which 
            // can affect performance.  More information on this topic may be found in 
            // http://www.telerik.com/help/openaccess-orm/context-querying-data-entity-fetch-groups.html
            return this.DataContext.Osobas;
        }

        /// <summary>
        /// RequiresAuthentication rejects calls from unauthenticated users before this body runs.
        /// </summary>
        [RequiresAuthentication]
        public Osoba GetOsobaById()
        {
            return this.DataContext.Osobas.FirstOrDefault(x => x.ID == 2);
        }

        /// <summary>
        /// Reads the name from HttpContext.Current, so it needs a live ASP.NET request.
        /// </summary>
        public MyUser GetUserName()
        {
            return new MyUser(System.Web.HttpContext.Current.User.Identity.Name);
        }

        public void DeleteOsobas(Osoba osoba)
        {
        }

        public void UpdateOsobas(Osoba osoba)
        {
        }

        public void InsertOsobas(Osoba osoba)
        {
        }

        public IQueryable<Pohlavi> GetPohlavis()
        {
            // Retrieve data for the Pohlavis table using the AdresarEntityDiagrams object context. 
            // Ensure that all needed properties on the entities are loaded. 
            // You can use the Include method to eagerly fetch related entities, or change 
            // the QueryStrategy of the context which will always pre-fetch entities, but which 
            // can affect performance.  More information on this topic may be found in 
            // http://www.telerik.com/help/openaccess-orm/context-querying-data-entity-fetch-groups.html
            return this.DataContext.Pohlavis;
        }

        public void DeletePohlavis(Pohlavi pohlavi)
        {
        }

        public void UpdatePohlavis(Pohlavi pohlavi)
        {
        }

        public void InsertPohlavis(Pohlavi pohlavi)
        {
        }

        public override bool Submit(ChangeSet changeSet)
        {
            return base.Submit(changeSet);
        }
    }

    /// <summary>
    /// A domain service can return this type only because it has a key member and a public
    /// parameterless constructor.
    /// </summary>
    public class MyUser
    {
        public MyUser()
        {
            // Keeps UserName non-null for instances built through the parameterless constructor.
            this.UserName = string.Empty;
        }

        public MyUser(string userName)
        {
            this.UserName = userName;
        }

        [Key]
        public string UserName { get; set; }
    }
}
