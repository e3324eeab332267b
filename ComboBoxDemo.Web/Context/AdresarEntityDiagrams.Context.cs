/*
 * Sets up an OpenAccess data context whose constructors fall back to shared static defaults for
 * any argument not given: a connection string name, an MSSQL backend configuration and mapping
 * metadata built from attributes via this context type. Its two properties hand out queryable sets
 * of Osoba and Pohlavi entities, each created on demand through GetAll.
 */
namespace ComboBoxDemo.Web
{
    using System.Linq;
    using Telerik.OpenAccess;
    using Telerik.OpenAccess.Metadata;

    /// <summary>
    /// The context object for the container AdresarEntityDiagrams.
    /// </summary>
    public class AdresarEntityDiagrams : OpenAccessContext
    {

        private static string connectionStringName = @"AdresarEntityDiagrams";
        /// <summary>
        /// Static initializers run in textual order, so backend and metadataSource are set before
        /// any constructor reads them.
        /// </summary>
        private static BackendConfiguration backend = AdresarEntityDiagrams.GetBackendConfiguration();
        private static MetadataSource metadataSource = Telerik.OpenAccess.Metadata.AttributesMetadataSource.FromContext(typeof(AdresarEntityDiagrams));
        public AdresarEntityDiagrams()
            : 
                base(connectionStringName, AdresarEntityDiagrams.backend, AdresarEntityDiagrams.metadataSource)  
        {
        }

        /// <summary>
        /// Swaps only the connection, keeping the shared backend and metadata.
        /// </summary>
        public AdresarEntityDiagrams(string connection)
            : 
                base(connection, AdresarEntityDiagrams.backend , AdresarEntityDiagrams.metadataSource)
        {
        }

        public AdresarEntityDiagrams(BackendConfiguration backendConfiguration)
            : 
                base(connectionStringName, backendConfiguration, AdresarEntityDiagrams.metadataSource)
        {
        }

        public AdresarEntityDiagrams(string connection, MetadataSource metadataSource)
            :
                base(connection, AdresarEntityDiagrams.backend, metadataSource)
        {
        }

        /// <summary>
        /// Passes all three values straight to the base, with no defaults applied.
        /// </summary>
        public AdresarEntityDiagrams(string connection, BackendConfiguration backendConfiguration, MetadataSource metadataSource):
                base(connection, backendConfiguration, metadataSource)
       {
       }

        public IQueryable<ComboBoxDemo.Web.Osoba> Osobas
        {
            get
            {
                // GetAll yields an IQueryable, so filters a caller adds are composed into the
                // query before it is enumerated.
                return this.GetAll<ComboBoxDemo.Web.Osoba>();
            }
        }

        public IQueryable<ComboBoxDemo.Web.Pohlavi> Pohlavis
        {
            get
            {
                return this.GetAll<ComboBoxDemo.Web.Pohlavi>();
            }
        }

        /// <summary>
        /// Each call builds a new instance, so a caller can alter the result and hand it to the
        /// BackendConfiguration constructor without changing the shared static one.
        /// </summary>
        public static BackendConfiguration GetBackendConfiguration()
    {
      BackendConfiguration backend = new BackendConfiguration();
      backend.Backend = "mssql";
      return backend;
    }
  }

}
