// Stands in for WCF RIA Services' server library (System.ServiceModel.DomainServices.Server): the domain
// service base, its change set and the attributes that the site's services and entities use.
namespace System.ServiceModel.DomainServices.Server
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.Serialization;

    /// <summary>The kind of change that a change set entry carries.</summary>
    public enum DomainOperation
    {
        /// <summary>No change.</summary>
        None,

        /// <summary>A new entity.</summary>
        Insert,

        /// <summary>A changed entity.</summary>
        Update,

        /// <summary>A removed entity.</summary>
        Delete
    }

    /// <summary>The base of a domain service: submits the change sets that clients send.</summary>
    public abstract class DomainService
    {
        /// <summary>Gets the change set being submitted.</summary>
        protected ChangeSet ChangeSet { get; private set; }

        /// <summary>Calls the service's Insert, Update or Delete method of each entry's entity type, then persists the change set.</summary>
        public virtual bool Submit(ChangeSet changeSet)
        {
            this.ChangeSet = changeSet;
            foreach (ChangeSetEntry entry in changeSet.ChangeSetEntries)
            {
                MethodInfo method = this.GetType().GetMethods().Single(m => m.Name.StartsWith(entry.Operation.ToString(), StringComparison.Ordinal)
                    && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == entry.Entity.GetType());
                method.Invoke(this, new[] { entry.Entity });
            }

            return this.PersistChangeSet();
        }

        /// <summary>Stores the submitted change set; a service without a store has nothing to do.</summary>
        protected virtual bool PersistChangeSet()
        {
            return true;
        }
    }

    /// <summary>The changes submitted to a domain service.</summary>
    public sealed class ChangeSet
    {
        /// <summary>Initializes a new instance of the <see cref="ChangeSet"/> class.</summary>
        public ChangeSet(IEnumerable<ChangeSetEntry> changeSetEntries)
        {
            this.ChangeSetEntries = changeSetEntries;
        }

        /// <summary>Gets the entries of the change set.</summary>
        public IEnumerable<ChangeSetEntry> ChangeSetEntries { get; private set; }
    }

    /// <summary>One changed entity of a change set.</summary>
    [DataContract(Namespace = "DomainServices")]
    public sealed class ChangeSetEntry
    {
        /// <summary>Gets or sets the entity.</summary>
        [DataMember]
        public object Entity { get; set; }

        /// <summary>Gets or sets the entry's number within the change set.</summary>
        [DataMember]
        public int Id { get; set; }

        /// <summary>Gets or sets the kind of change.</summary>
        [DataMember]
        public DomainOperation Operation { get; set; }
    }

    /// <summary>Marks an operation that only a signed-in user may call.</summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class)]
    public sealed class RequiresAuthenticationAttribute : Attribute
    {
    }

    /// <summary>Marks an association whose entities are sent along with the entity.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class IncludeAttribute : Attribute
    {
    }
}
