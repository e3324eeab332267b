// Stands in for WCF RIA Services' client entities (System.ServiceModel.DomainServices.Client): change tracking,
// validation of set values and references between loaded entities.
namespace System.ServiceModel.DomainServices.Client
{
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.Serialization;

    /// <summary>The state of an entity towards its entity set.</summary>
    public enum EntityState
    {
        /// <summary>In no entity set.</summary>
        Detached,

        /// <summary>Loaded and not changed.</summary>
        Unmodified,

        /// <summary>Loaded and changed.</summary>
        Modified,

        /// <summary>Added, not yet submitted.</summary>
        New,

        /// <summary>Removed, not yet submitted.</summary>
        Deleted
    }

    /// <summary>Marks a member whose original value goes back to the server.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class RoundtripOriginalAttribute : Attribute
    {
    }

    /// <summary>An entity of a domain context.</summary>
    [DataContract]
    public abstract class Entity : INotifyPropertyChanged
    {
        private bool deserializing;

        /// <summary>Occurs when a property changes.</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Gets the entity's state.</summary>
        public EntityState EntityState { get; internal set; }

        internal EntitySet EntitySet { get; set; }

        /// <summary>Gives the entity's key.</summary>
        public abstract object GetIdentity();

        /// <summary>Gives the entity's type name and key.</summary>
        public override string ToString()
        {
            return this.GetType().Name + " : " + this.GetIdentity();
        }

        internal void ApplyState(Entity stored)
        {
            this.deserializing = true;
            foreach (PropertyInfo property in this.GetType().GetProperties().Where(p => p.IsDefined(typeof(DataMemberAttribute))))
            {
                property.SetValue(this, property.GetValue(stored));
            }

            this.deserializing = false;
        }

        /// <summary>Checks a value to be set against the property's validation attributes.</summary>
        protected void ValidateProperty(string propertyName, object value)
        {
            if (!this.deserializing)
            {
                Validator.ValidateProperty(value, new ValidationContext(this, null, null) { MemberName = propertyName });
            }
        }

        /// <summary>Raises <see cref="PropertyChanged"/>.</summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>Called before a data member changes: the entity set must allow edits.</summary>
        protected void RaiseDataMemberChanging(string propertyName)
        {
            if (!this.deserializing && this.EntitySet != null && (this.EntitySet.Operations & EntitySetOperations.Edit) == 0)
            {
                throw new NotSupportedException(this.GetType().Name + " entities cannot be edited.");
            }
        }

        /// <summary>Called after a data member changes: a loaded entity becomes modified.</summary>
        protected void RaiseDataMemberChanged(string propertyName)
        {
            if (!this.deserializing && this.EntityState == EntityState.Unmodified)
            {
                this.EntityState = EntityState.Modified;
            }

            this.RaisePropertyChanged(propertyName);
        }

        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            this.deserializing = true;
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            this.deserializing = false;
        }
    }

    /// <summary>A reference from an entity to another entity of its domain context.</summary>
    public sealed class EntityRef<TEntity>
        where TEntity : Entity
    {
        private readonly Entity parent;

        private readonly Func<TEntity, bool> entityPredicate;

        /// <summary>Initializes a new instance of the <see cref="EntityRef{TEntity}"/> class.</summary>
        public EntityRef(Entity parent, string memberName, Func<TEntity, bool> entityPredicate)
        {
            this.parent = parent;
            this.entityPredicate = entityPredicate;
        }

        /// <summary>Gets or sets the referenced entity: the first loaded one that the predicate accepts; the parent sets the foreign key that the predicate reads.</summary>
        public TEntity Entity
        {
            get
            {
                EntitySet set = this.parent.EntitySet;
                return set == null ? null : set.EntityContainer.GetEntitySet<TEntity>().FirstOrDefault(this.entityPredicate);
            }

            set
            {
            }
        }
    }
}
