// Stands in for Telerik OpenAccess ORM's RIA Services link (OpenAccessDomainService): a domain service whose
// change sets are stored through an OpenAccess context.
namespace Telerik.OpenAccess
{
    using System.ServiceModel.DomainServices.Server;

    /// <summary>A domain service on an OpenAccess context.</summary>
    public abstract class OpenAccessDomainService<TContext> : DomainService
        where TContext : OpenAccessContext, new()
    {
        private TContext dataContext;

        /// <summary>Gets the service's context.</summary>
        protected TContext DataContext
        {
            get { return this.dataContext ?? (this.dataContext = new TContext()); }
        }

        /// <summary>Saves the context's pending changes.</summary>
        public bool CommitChanges()
        {
            this.DataContext.SaveChanges();
            return true;
        }

        /// <summary>Stores the submitted change set: inserts are added, updates attached, deletes deleted, then all is saved.</summary>
        protected override bool PersistChangeSet()
        {
            foreach (ChangeSetEntry entry in this.ChangeSet.ChangeSetEntries)
            {
                switch (entry.Operation)
                {
                    case DomainOperation.Insert:
                        this.DataContext.Add(entry.Entity);
                        break;
                    case DomainOperation.Update:
                        this.DataContext.AttachCopy(entry.Entity);
                        break;
                    case DomainOperation.Delete:
                        this.DataContext.Delete(entry.Entity);
                        break;
                }
            }

            return this.CommitChanges();
        }
    }
}
